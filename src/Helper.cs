/*
 * Formats a count of seconds as a clock string, and an integer as a cash string with dots between
 * groups of three digits.
 */
using UnityEngine;

public class Helper {
    public static string ToTime(int timeInSeconds) {
        // Minutes are not capped at 59, and seconds get a leading zero: 125 gives 2:05 and 3725
        // gives 62:05.
        int min = timeInSeconds / 60;
        int sec = timeInSeconds % 60;
        return min + ":" + (sec >= 10 ? sec.ToString() : "0" + sec);
    }

    public static string ToMinutesTime(int timeInSeconds) {
        int min = timeInSeconds / 60;
        int sec = timeInSeconds % 60;
        return (min > 0 ? min.ToString() : "0") + ":" + (sec > 9 ? sec.ToString() : "0" + sec);
    }

    public static string ToHoursTime(int timeInSeconds) {
        int hour = timeInSeconds / 3600;
        // Under an hour the result falls back to the minutes form, so 125 gives 2:05 while 3725
        // gives 1:02:05.
        if(hour == 0)
            return ToMinutesTime(timeInSeconds);
        timeInSeconds -= hour * 3600;
        int min = timeInSeconds / 60;
        int sec = timeInSeconds % 60;
        return hour + ":" + (min >= 10 ? min.ToString() : "0" + min) + ":" + (sec >= 10 ? sec.ToString() : "0" + sec);
    }

    public static string ToCash(int cash) {
        string s = cash.ToString();
        // a steps by 4 because each inserted dot lengthens s by one: 1234567 becomes 1234.567,
        // then 1.234.567.
        for(int a = 3; a < s.Length; a += 4)
            s = s.Insert(s.Length - a, ".");
        return s;
    }

    public static string ToCashSign(int cash) {
        return "$" + ToCash(cash);
    }
}
