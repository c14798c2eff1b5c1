// Stand-ins for code outside the engine that the scripts in src/ name: the iTweenEvent
// tweening component (events are only marked played, nothing tweens), the Joystick mobile
// input asset (a field type only), and the UnityScript namespaces named in `using` lines.
using System.Linq;
using UnityEngine;

public class iTweenEvent : Component {
	public string tweenName;
	public bool played;

	public static iTweenEvent GetEvent (GameObject obj, string name) {
		return obj.components.OfType<iTweenEvent> ().FirstOrDefault (item => item.tweenName == name);
	}
	public void Play () {
		played = true;
	}
}

public class Joystick : MonoBehaviour {
}

namespace Boo.Lang {
}

namespace UnityScript.Lang {
}
