// Stand-in for the client of the online notice service, which cannot be reached here.
using UnityEngine;

public class AnnouncementAndNewActivityData
{
    public static void refresh() { Debug.Log("AnnouncementAndNewActivityData.refresh: no notice service here, nothing to fetch"); }
}
