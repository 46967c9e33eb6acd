/*
 * String-to-string dictionary of product information, null until assigned.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ProductInfoList
    {
        public Dictionary<string, string> Infos { get; set; }
    }
}
