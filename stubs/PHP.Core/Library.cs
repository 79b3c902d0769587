// Stand-in for the Phalanger class library's PHP.Library: only the functions that the compiled script calls.
using System;
using System.Globalization;

namespace PHP.Library {
    public static class PhpDateTime {
        // microtime(): seconds since the Unix epoch, as a float or as PHP's "msec sec" string.
        public static object MicroTime(bool getAsFloat) {
            double seconds = (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds;
            return getAsFloat ? seconds : string.Format(CultureInfo.InvariantCulture, "{0:F8} {1}", seconds % 1, Math.Floor(seconds));
        }
    }

    public static class PhpStrings {
        // number_format(): '.' before the decimals, ',' between thousands.
        public static string FormatNumber(double value, int decimals) {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero).ToString("N" + decimals, CultureInfo.InvariantCulture);
        }
    }

    public static class PhpFile {
        // fscanf(): reads one line; the stand-in scans no format, so the line gives no values. False at the end of the stream.
        public static object ReadLineFormat(PHP.Core.PhpResource handle, string format) {
            // Any nonempty format throws here; PHP's fscanf parses the line by it.
            if (format.Length > 0) {
                throw new NotSupportedException("the fscanf stand-in scans no format");
            }
            return handle.Reader.ReadLine() == null ? false : Array.Empty<object>();
        }
    }
}
