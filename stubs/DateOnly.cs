// Stand-in for the DateOnly and TimeOnly types, which .NET Framework 4.8 lacks and no served
// package supplies. Only what the program calls: the types and FromDateTime.
namespace System
{
    public readonly struct DateOnly
    {
        private readonly DateTime _date;

        private DateOnly(DateTime date) => _date = date.Date;

        public static DateOnly FromDateTime(DateTime dateTime) => new DateOnly(dateTime);
    }

    public readonly struct TimeOnly
    {
        private readonly TimeSpan _time;

        private TimeOnly(TimeSpan time) => _time = time;

        public static TimeOnly FromDateTime(DateTime dateTime) => new TimeOnly(dateTime.TimeOfDay);
    }
}
