using UnityEngine;
using Xunit;

public class ScoreTests {

	[Fact]
	public void PresentEnteredByThePlayerScoresAndIsRemoved () {
		GameObject dude = Level.Player ();
		triggerPresent present = Level.Make<triggerPresent> ("present");
		Level.Frames (1);

		present.gameObject.SendMessage ("OnTriggerEnter", dude.GetComponent<CharacterController> ());

		scoreKeeper keeper = dude.GetComponent<scoreKeeper> ();
		Assert.Equal (1, keeper.score);
		Assert.Equal ("1", keeper.scoreGUI.text);
		Assert.Equal ("1", keeper.highScoreGUI.text);
		Assert.True (keeper.collectSound.isPlaying);
		Assert.Null (GameObject.Find ("present"));
	}
}
