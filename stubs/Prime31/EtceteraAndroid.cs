// Native alert stand-in for Prime31's EtceteraAndroid: an alert is printed, and the user's answer
// (a button the alert shows) raises EtceteraAndroidManager.alertButtonClickedEvent.
using System;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		internal static string[] buttons = new string[0];

		public static void showAlert(string title, string message, string positiveButton)
		{
			Show(title, message, positiveButton);
		}

		public static void showAlert(string title, string message, string positiveButton, string negativeButton)
		{
			Show(title, message, positiveButton, negativeButton);
		}

		static void Show(string title, string message, params string[] shown)
		{
			buttons = shown;
			Console.WriteLine("Alert: " + title + " - " + message + " [" + string.Join("] [", shown) + "]");
		}
	}

	public static class EtceteraAndroidManager
	{
		public static event Action<string> alertButtonClickedEvent;

		/// <summary>The user taps a button of the alert on screen; false when no alert shows it.</summary>
		public static bool AnswerAlert(string button)
		{
			if (Array.IndexOf(EtceteraAndroid.buttons, button) < 0) return false;
			EtceteraAndroid.buttons = new string[0];
			if (alertButtonClickedEvent != null) alertButtonClickedEvent(button);
			return true;
		}
	}
}
