/*
 * A mutable holder for one session: the constructor gives every property a starting value so no
 * list starts null and paging starts at 1, and SetData swaps in whole result and log lists while
 * stamping the update time.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string LastProcess { get; set; }
        public string SearchKeyword { get; set; }
        public string Category { get; set; }
        public int TargetLimit { get; set; }
        public bool IsDebug { get; set; }
        public bool IsLoadImage { get; set; }
        public int Page { get; set; }
        public int ScrollKe { get; set; }
        public bool IsProcessing { get; set; }
        public bool IsStopScroll { get; set; }
        public AppSettings Cfg { get; set; }
        public List<LeadTarget> Targets { get; set; }
        public List<Lead> Results { get; set; }
        public List<Log> Logs { get; set; }
        public List<string> ListIds { get; set; }
        public List<string> ListIdsStr { get; set; }
        public int JmlInsert { get; set; }
        public int JmlUpdate { get; set; }
        public int JmlIgnored { get; set; }
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// The code, name and cfg arguments are stored as passed, with no null check.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code          = code;
            Name          = name;
            LastProcess   = "";
            SearchKeyword = "";
            Category      = "";
            // TargetLimit starts at 10, while Page and ScrollKe start at 1 rather than 0.
            TargetLimit   = 10;
            IsDebug       = false;
            IsLoadImage   = false;
            Page          = 1;
            ScrollKe      = 1;
            IsProcessing  = false;
            IsStopScroll  = false;
            Cfg           = cfg;
            Targets       = new List<LeadTarget>();
            Results       = new List<Lead>();
            Logs          = new List<Log>();
            ListIds       = new List<string>();
            ListIdsStr    = new List<string>();
            JmlInsert     = 0;
            JmlUpdate     = 0;
            JmlIgnored    = 0;
            // LastUpdate is in UTC, so convert it before showing it as local time.
            LastUpdate    = DateTime.UtcNow;
        }

        /// <summary>
        /// SetData replaces the lists rather than merging them, so earlier Results and Logs are
        /// dropped, and null arguments are stored as null, which undoes the constructor's empty
        /// lists.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results    = results;
            Logs       = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
