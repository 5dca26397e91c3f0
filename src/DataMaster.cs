using UnityEngine;
using System;

/// <summary>
/// Tracks consecutive days played, using day-of-year numbers stored in PlayerPrefs.
/// </summary>
public class DataMaster : MonoBehaviour
{
    DateTime currentDate;
    DateTime oldDate;

    void Start()
    {
        // On first run, or after a streak reset, today's day-of-year becomes the streak start.
        if (PlayerPrefs.GetInt("FirstTimeOnline") == 0)
        {
            PlayerPrefs.SetInt("DateOfBeingOnline", System.DateTime.Now.DayOfYear);
            PlayerPrefs.SetInt("FirstTimeOnline", 1);
        }


        currentDate = System.DateTime.Now;
        print("currentDate: " + currentDate);

        long temp;
        long.TryParse(PlayerPrefs.GetString("sysString"), out temp);
        DateTime oldDate = DateTime.FromBinary(temp);
        print("oldDate: " + oldDate);

        int TempDayOfTheYear = currentDate.DayOfYear;
        print("dayOfTheYear: "+ TempDayOfTheYear);
        // Days elapsed since the streak start. Day-of-year restarts each year, so a start in the
        // year before adds that year's days.
        int DaysOnlineChange = TempDayOfTheYear - PlayerPrefs.GetInt("DateOfBeingOnline");
        if (DaysOnlineChange < 0)
        {
            DaysOnlineChange += DateTime.IsLeapYear(currentDate.Year - 1) ? 366 : 365;
        }

        // The streak grows only when the stored count equals the days elapsed, which allows one
        // increment per day. Example: start day 100 and count 2 on day 102 gives 3. A day already
        // counted (count one above the days elapsed) keeps the streak; any other mismatch resets
        // the count and the start day.
        if (PlayerPrefs.GetInt("DaysOnline") == DaysOnlineChange)
        {
            int TempDaysOnline = PlayerPrefs.GetInt("DaysOnline");
            TempDaysOnline++;

            PlayerPrefs.SetInt("DaysOnline", TempDaysOnline);
        }
        else if (PlayerPrefs.GetInt("DaysOnline") != DaysOnlineChange + 1)
        {
            PlayerPrefs.SetInt("DaysOnline", 0);
            PlayerPrefs.SetInt("FirstTimeOnline", 0);
        }


    }

    void OnApplicationQuit()
    {

    }
}
