/*
 * Formats whole seconds as zero-padded minutes and seconds, and scales a font size to the screen.
 */
using UnityEngine;
using System; 
public class TimerFormat{
	
	 
	public static string FormatTime(int time)
	{
		TimeSpan t = TimeSpan.FromSeconds(time);
		return string.Format("{0:D2}:{1:D2}", 
		                     t.Minutes, 
		                     t.Seconds);
	}
	
	//Size
	public static int getFontSize(int size)
	{
		return Mathf.Min(Screen.width, Screen.height) / size;
	}
}
