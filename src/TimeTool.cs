using System;

public static class TimeTool
{
    //seconds since 1970-01-01, in the kind of time the caller passes (DateTime.Now: local)
    public static long DateTimeToTimestamp(DateTime time)
    {
        return (long)(time - new DateTime(1970, 1, 1)).TotalSeconds;
    }
}
