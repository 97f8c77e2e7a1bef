/*
 * Captures a point from an Android Location as a serializable record. The record holds the decimal
 * latitude and longitude, their DMSCoordinate forms, a comment and the local time of creation.
 * Only the comment can change after construction. LocationDatabase stores these records, and
 * Equals compares every field, so two records of the same point made at different moments are
 * unequal.
 */
using System;
using Android.Locations;

namespace RulerLevelCompass.Classes
{
    [Serializable]
    internal class MyLocation
    {
        public MyLocation(Location location) :
            this(location, string.Empty)
        {
        }

        public MyLocation(Location location, string comment)
        {
            latitude = location.Latitude;
            longitude = location.Longitude;
            dmsLatitude = new DMSCoordinate(location.Latitude);
            dmsLongitude = new DMSCoordinate(location.Longitude);

            this.comment = comment;

            // DateTime.Now is local time and is read once here, so the record keeps the moment it
            // was built.
            dateTime = DateTime.Now;
        }

        public MyLocation(MyLocation other)
        {
            longitude = other.longitude;
            latitude = other.latitude;
            // The source's DMSCoordinate objects are shared by reference, not rebuilt. Their
            // fields have no setters, so both records keep seeing the same values.
            dmsLatitude = other.dmsLatitude;
            dmsLongitude = other.dmsLongitude;
            comment = other.comment;
            dateTime = other.dateTime;
        }

        public double Latitude
        {
            get { return latitude; }
        }

        public double Longitude
        {
            get { return longitude; }
        }

        public DMSCoordinate DmsLatitude
        {
            get { return dmsLatitude; }
        }

        public DMSCoordinate DmsLongitude
        {
            get { return dmsLongitude; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
        }

        /// <summary>
        /// Coordinates are compared with exact double equality, and the timestamp must match too.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            MyLocation other = obj as MyLocation;

            if (other == null)
            {
                return false;
            }

            // The DMS fields are compared by value, through DMSCoordinate.Equals.
            return latitude == other.latitude && longitude == other.longitude && Equals(dmsLatitude, other.dmsLatitude) && Equals(dmsLongitude, other.dmsLongitude)
                && comment == other.comment && DateTime == other.dateTime;
        }

        private double latitude;
        private double longitude;

        private DMSCoordinate dmsLatitude;
        private DMSCoordinate dmsLongitude;

        private string comment;

        private DateTime dateTime;

    }
}
