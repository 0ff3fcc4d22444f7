/*
 * Static holder for a year, month and day, with no logic of its own.
 */
using UnityEngine;

public static class  CServerTime  {
    public static int g_iYear;
    public static int g_iMonth;
    public static int g_iDay;

}
