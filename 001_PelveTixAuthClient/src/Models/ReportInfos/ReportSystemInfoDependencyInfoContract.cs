/*
 * Contract form of the dependency list, with an id; the list starts null.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ReportSystemInfoDependencyInfoContract
    {
        public string Id { get; set; }

        public List<DependencyInfoItem> DependencyInfoItems { get; set; }
    }
}
