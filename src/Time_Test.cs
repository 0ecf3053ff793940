/*
 * Saves the current calendar day to PlayerPrefs and later checks whether the current day is after
 * the saved one. Start only fills the public string fields and prints the current time.
 */
using UnityEngine;
using System;

public class Time_Test : MonoBehaviour 
{

	public string year;
	public string month;
	public string day;

	void Start () {
		DateTime Second_Time = System.DateTime.Now;
		year = Second_Time.Year.ToString();
		month = Second_Time.Date.Month.ToString();
		day = Second_Time.Date.Day.ToString();
		print (Second_Time);

	}

	public void SaveTimeData()
	{
		DateTime Second_Time = System.DateTime.Now;
		year = Second_Time.Year.ToString();
		month = Second_Time.Date.Month.ToString();
		day = Second_Time.Date.Day.ToString();
		// The year, month and day go into three separate integer keys, which IsNextDay reads back.
		PlayerPrefs.SetInt("Year",int.Parse(year));
		PlayerPrefs.SetInt("Month",int.Parse(month));
		PlayerPrefs.SetInt("Day",int.Parse(day));
	}

	public bool IsNextDay()
	{
		bool isnext = false;
		DateTime Second_Time = System.DateTime.Now;
		year = Second_Time.Year.ToString();
		month = Second_Time.Date.Month.ToString();
		day = Second_Time.Date.Day.ToString();

		// PlayerPrefs.GetInt returns 0 for a missing key, so before any save the current year is
		// greater and the method returns true.
		int SaveYear = PlayerPrefs.GetInt("Year");
		int SaveMonth = PlayerPrefs.GetInt("Month");
		int SaveDay = PlayerPrefs.GetInt("Day");

		// The result is true if the year, month or day is greater than its saved value. For
		// example, with the same year and month, a saved day of 10 and a current day of 11, the
		// result is true.
		if(int.Parse(year) <= SaveYear)
		{
			if (int.Parse(month) <= SaveMonth)
			{
				if (int.Parse(day) <= SaveDay)
				{
					isnext = false;

				}
				else
				{
					isnext = true;

				}
			}
			else
			{
				isnext = true;

			}
		}
		else
		{
			isnext = true;

		}
		return isnext;
	}



}
