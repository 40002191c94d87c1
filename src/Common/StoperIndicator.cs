/*
 * Shows a countdown as hh:mm, rounded up to the next whole minute. SetTime displays the rounded
 * value, then waits the leftover seconds before the first decrement. After that, each decrement
 * schedules the next one 60 seconds later until zero is reached. Setting a new time or disabling
 * the object aborts the pending timer.
 */
using System;
using HighlyFramework.Timers;
using TMPro;
using UnityEngine;

namespace Zalvevex.Common
{
	public class StoperIndicator : MonoBehaviour
	{
		[SerializeField] protected TextMeshProUGUI _timerText;

		private Timer.Task _timerTask;
		private int _minutes;

		private void updateTimerText()
		{
			_minutes--;

			setTimerText(_minutes);

			if (_minutes > 0) _timerTask = Timer.InvokeDelayed(60f, updateTimerText, recursive: true);
		}

		private void setTimerText(int aMinutes)
		{
			// Hours are padded to two digits only when below 10. For example, 125 minutes shows as
			// 02:05.
			int hours = aMinutes / 60;
			aMinutes %= 60;
			string timerText = String.Empty;
			if (hours < 10)
			{
				timerText += "0";
			}

			timerText += Convert.ToString(hours) + ":";

			if (aMinutes < 10)
			{
				timerText += "0";
			}

			timerText += Convert.ToString(aMinutes);
			_timerText.text = timerText;
		}

		public void SetTime(DateTime aTargetTime)
		{
			SetTime((int)(aTargetTime - DateTime.Now).TotalSeconds);
		}

		public void SetTime(int aCountdownInSeconds)
		{
			// The +1 rounds up. For 125 seconds, 3 is shown; after 5 seconds it drops to 2, then
			// it drops once every 60 seconds.
			_minutes = aCountdownInSeconds / 60 + 1;
			setTimerText(_minutes);

			aCountdownInSeconds %= 60;

			if (_timerTask != null) _timerTask.Abort();

			_timerTask = Timer.InvokeDelayed(aCountdownInSeconds, updateTimerText, recursive: true);
		}

		public void SetActive(bool aNewActive)
		{
			gameObject.SetActive(aNewActive);
		}

		private void OnDisable()
		{
			if (_timerTask != null) _timerTask.Abort();
		}
	}
}
