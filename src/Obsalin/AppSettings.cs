/*
 * Holds the settings for phone number handling, login, a has-phone filter, wait intervals and URL
 * filtering. The constructor gives each property a default by passing a literal through SERTTTT,
 * and the interval literals then also go through ToInt.
 */
namespace Obsalin
{
    public class AppSettings
    {
        public string PhoneFormat { get; set; }

        public string FilterPhoneInitial { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public bool IsSaveOnlyHasPhone { get; set; }

        /// <summary>
        /// The six interval values form Min and Max pairs for three stages: list, next page and
        /// detail.
        /// </summary>
        public int IntervalListMin { get; set; }
        public int IntervalListMax { get; set; }
        public int IntervalNextPageMin { get; set; }
        public int IntervalNextPageMax { get; set; }
        public int IntervalDetailMin { get; set; }
        public int IntervalDetailMax { get; set; }

        public string FilterUrls { get; set; }

        public AppSettings()
        {
            // Each default is whatever SERTTTT returns for the literal, so the stored value need
            // not equal the literal itself.
            PhoneFormat = "".SERTTTT();        //保存的电话号码格式
            FilterPhoneInitial = "".SERTTTT(); //只保留指定开头的电话

            Username = "".SERTTTT();
            Password = "".SERTTTT();
            IsSaveOnlyHasPhone = false.SERTTTT();
            // Interval defaults start as the strings "1" and "5", then go through SERTTTT and
            // ToInt to become integers.
            IntervalListMin = "1".SERTTTT().ToInt();
            IntervalListMax = "5".SERTTTT().ToInt();
            IntervalNextPageMin = "1".SERTTTT().ToInt();
            IntervalNextPageMax = "5".SERTTTT().ToInt();
            IntervalDetailMin = "1".SERTTTT().ToInt();
            IntervalDetailMax = "5".SERTTTT().ToInt();

            FilterUrls = "".SERTTTT();
        }
    }
}
