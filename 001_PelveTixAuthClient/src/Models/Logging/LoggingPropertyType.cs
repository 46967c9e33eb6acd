using System;

namespace PelveTix.Auth.Client.Models.Logging
{
    public enum LoggingPropertyType
    {
        Undefined = 0,
        Int = 1,
        String = 2,
        DateTime = 3,
        Bool = 4,
        Decimal = 5,
        /// <summary>
        /// Value 10 leaves a gap for more scalar types.
        /// </summary>
        Object = 10  // Placeholder for other hierarcical objects not supportes yet
       
    }
}
