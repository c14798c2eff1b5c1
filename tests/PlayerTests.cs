using UnityEngine;
using Xunit;

public class PlayerTests {

	[Fact]
	public void EndMusicPlaysTheBeatSoundAndEndsTheMusic () {
		PlatformController controller = Level.Player ().GetComponent<PlatformController> ();
		controller.gameObject.SendMessage ("endMusic");
		Assert.True (controller.beatLevelSound.isPlaying);
		Assert.Null (GameObject.Find ("gameMusic"));

		controller.beatLevelSound.isPlaying = false;
		controller.gameObject.SendMessage ("endMusic");
		Assert.True (controller.beatLevelSound.isPlaying);
	}
}
