/*
 * Converts a decimal-degree value into whole degrees, minutes and seconds, and formats and
 * compares that result. It is marked serializable so that MyLocation objects holding it can be
 * written by BinaryFormatter.
 */
using System;

namespace RulerLevelCompass.Classes
{
    [Serializable]
    internal class DMSCoordinate
    {
        public DMSCoordinate(double coordinateInDecimal)
        {
            // Rounds to whole arc seconds first, so 10.5 gives 37800 seconds, then 10°30'0". The
            // sign stays on degrees, or on minutes and seconds when degrees is zero.
            seconds = Convert.ToInt32(Math.Round(coordinateInDecimal * 3600));
            degrees = seconds / 3600;
            seconds = degrees == 0 ? seconds : Math.Abs(seconds % 3600);
            minutes = seconds / 60;
            seconds %= 60;
        }

        public override string ToString()
        {
            // The minus sign is written only when the sign sits on minutes or seconds. For -0.5
            // the fields are 0, -30 and 0, giving -0°30'0". For -10.5, degrees carries the sign
            // and the result is -10°30'0".
            return string.Format("{0}{1}°{2}'{3}\"", seconds < 0 || minutes < 0 ? "-" : "", degrees,
                Math.Abs(minutes), Math.Abs(seconds));
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            
            DMSCoordinate other = obj as DMSCoordinate;

            if (other == null) 
            {
                return false;
            }

            return degrees == other.degrees && minutes == other.minutes && seconds == other.seconds;
        }

        private int degrees;
        private int minutes;
        private int seconds;
    }
}
