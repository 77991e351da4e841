// Stand-in for the native iOS alert plug-in, not the plug-in itself: the alert is written out
// with its buttons numbered, 0 for the cancel button, and the host answers it with a number.
using UnityEngine;

public class KTAlertView : MonoBehaviour
{
	public static KTAlertView sharedInstance;

	public event System.Action<int, int> AlertViewReturned;

	int shownTag = -1;

	void Awake()
	{
		sharedInstance = this;
	}

	public void ShowAlertViewCS(string title, string message, string cancelButton, string[] otherButtons, int tag)
	{
		shownTag = tag;
		string buttons = "0: " + cancelButton;
		for (int i = 0; i < otherButtons.Length; i++) {
			buttons += ", " + (i + 1) + ": " + otherButtons[i];
		}
		System.Console.WriteLine("alert: " + title + " - " + message + " [" + buttons + "]");
	}

	/// <summary>The host's answer to the alert shown; false when none is shown.</summary>
	public bool Answer(int clickedIndex)
	{
		if (shownTag < 0) {
			return false;
		}
		int tag = shownTag;
		shownTag = -1;
		if (AlertViewReturned != null) {
			AlertViewReturned(tag, clickedIndex);
		}
		return true;
	}
}
