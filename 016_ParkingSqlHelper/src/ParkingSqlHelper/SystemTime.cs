/*
 * Holds one date and time as eight unsigned 16-bit fields, from year through milliseconds,
 * including a day-of-week field.
 */
namespace ParkingSqlHelper
{
    public struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMiliseconds;
    }
}
