/*
 * Time ranges for filtering notifications: today, this week, this month, a period, or all.
 */
namespace MileLio.Common.BL
{
    public enum NotificationFilterType
    {
        TODAY = 0,
        THIS_WEEK = 1,
        THIS_MONTH = 2,
        PERIOD = 3,
        ALL = 4
    }
}
