// Stand-in for the Enterprise Library caching block: the expiration rules (absolute, sliding, extended format, file).
using System;
using System.IO;

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Expirations
{
    /// <summary>Expires a fixed span after the item was added.</summary>
    public class AbsoluteTime : ICacheItemExpiration
    {
        private readonly DateTime expiresAt;

        public AbsoluteTime(TimeSpan timeFromNow)
        {
            expiresAt = DateTime.Now + timeFromNow;
        }

        public bool HasExpired()
        {
            return DateTime.Now >= expiresAt;
        }

        public void Notify()
        {
        }
    }

    /// <summary>Expires when the item was not read for the span.</summary>
    public class SlidingTime : ICacheItemExpiration
    {
        private readonly TimeSpan span;
        private DateTime lastUsed = DateTime.Now;

        public SlidingTime(TimeSpan slidingExpiration)
        {
            span = slidingExpiration;
        }

        public bool HasExpired()
        {
            return DateTime.Now - lastUsed >= span;
        }

        public void Notify()
        {
            lastUsed = DateTime.Now;
        }
    }

    /// <summary>
    /// Expires at the next minute after the item was added that matches "minute hour day month weekday";
    /// each field is "*" or a comma list of numbers (weekday 0 = Sunday).
    /// </summary>
    public class ExtendedFormatTime : ICacheItemExpiration
    {
        private readonly string[] fields;
        private readonly DateTime added = DateTime.Now;

        public ExtendedFormatTime(string timeFormat)
        {
            fields = timeFormat.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length != 5) throw new ArgumentException("extended format needs five fields: " + timeFormat);
        }

        public bool HasExpired()
        {
            DateTime now = DateTime.Now;
            DateTime t = added.AddSeconds(-added.Second).AddMilliseconds(-added.Millisecond).AddMinutes(1);
            for (; t <= now; t = t.AddMinutes(1))
            {
                if (Matches(fields[0], t.Minute) && Matches(fields[1], t.Hour) && Matches(fields[2], t.Day)
                    && Matches(fields[3], t.Month) && Matches(fields[4], (int)t.DayOfWeek))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool Matches(string field, int value)
        {
            if (field == "*") return true;
            foreach (string part in field.Split(','))
            {
                if (int.Parse(part) == value) return true;
            }
            return false;
        }

        public void Notify()
        {
        }
    }

    /// <summary>Expires when the file changes or goes away.</summary>
    public class FileDependency : ICacheItemExpiration
    {
        private readonly string fileName;
        private readonly DateTime lastWrite;

        public FileDependency(string fullFileName)
        {
            if (!File.Exists(fullFileName)) throw new FileNotFoundException("file to watch not found", fullFileName);
            fileName = Path.GetFullPath(fullFileName);
            lastWrite = File.GetLastWriteTime(fileName);
        }

        public bool HasExpired()
        {
            return !File.Exists(fileName) || File.GetLastWriteTime(fileName) != lastWrite;
        }

        public void Notify()
        {
        }
    }
}
