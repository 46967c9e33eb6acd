/*
 * Result of saving a health user: a success flag, a list of error texts that starts empty so
 * callers can add without a null check, and both ids with the timestamps.
 */
using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.Health
{
    /// <summary>
    /// Outcome of saving a health user.
    /// </summary>
    public class HealthUserReturnModel
    {
        public HealthUserReturnModel()
        {
            Errors = new List<string>();
        }

        public bool IsSuccess { get; set; }
        public List<string> Errors { get; set; }
        public string UserId { get; set; }
        public string HealthUserId { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }
}
