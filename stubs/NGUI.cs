// Stand-in for NGUI (the UI toolkit), not NGUI itself: a label that writes its changes out and
// a toggle that a tap flips. Written from the game's calls only.
using UnityEngine;

/// <summary>A change of text is written out as "object name: text".</summary>
public class UILabel : MonoBehaviour
{
	string shown = "";

	public string text {
		get { return shown; }
		set {
			if (value != shown) {
				shown = value;
				System.Console.WriteLine(name + ": " + value);
			}
		}
	}
}

/// <summary>Put before the other scripts of its object: a tap flips it before their OnClick runs, as in NGUI.</summary>
public class UIToggle : MonoBehaviour
{
	public bool value;

	void OnClick()
	{
		value = !value;
	}
}
