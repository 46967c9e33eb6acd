/*
 * Outcome of a news import: a success flag, error and log messages, and separate success and
 * failure counts for creates, updates and deletes. Both message lists start empty, so callers can
 * add to them without null checks.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.News
{
    public class NewsImportResult
    {
        public NewsImportResult()
        {
            Errors = new List<string>();
            Log = new List<string>();
        }

        public bool IsSuccess { get; set; }

        public List<string> Errors { get; set; }
        public List<string> Log { get; set; }

        public int NumberOfSuccessfulNewsCreated { get; set; }

        public int NumberOfFailedNewsCreated { get; set; }

        public int NumberOfSuccessfulNewsUpdated { get; set; }

        public int NumberOfFailedNewsUpdated { get; set; }

        public int NumberOfSuccessfulNewsDeleted { get; set; }

        public int NumberOfFailedNewsDeleted { get; set; }
    }
}
