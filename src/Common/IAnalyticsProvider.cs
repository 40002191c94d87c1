/*
 * Contract for an analytics backend. It covers an Id, user gender and birth year, and event
 * logging with no parameter, one typed key and value pair, or a dictionary of parameters. It also
 * records in-app purchases and takes focus and pause changes forwarded from the app.
 */
using System.Collections.Generic;

namespace Zalvevex.Common
{
    public interface IAnalyticsProvider
    {
        string Id { get; }

        void SetGender(string gender);

        void SetBirthYear(int age);

        void LogEvent(string evt);

        void LogEvent(string evt, string paramKey, string paramValue);

        void LogEvent(string evt, string paramKey, float paramValue);

        void LogEvent(string evt, string paramKey, int paramValue);

        /// <summary>
        /// Overload choice follows the argument type. An int picks the int overload and a float
        /// picks the float one, while a double or a bool has no typed match and lands here.
        /// </summary>
        void LogEvent(string evt, string paramKey, object paramValue);

        void LogEvent(string evt, Dictionary<string, object> parameters);

        void LogInAppPurchase(string evt, string transId, string productId, double price, string currancyCode, string receipt = null, string signature = null);

        void OnApplicationFocus(bool hasFocus);

        void OnApplicationPause(bool pauseStatus);
    }
}
