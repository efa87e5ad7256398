// Stand-in for apache.log4net.Extensions.Logging (not served): the settings its callers set.
namespace apache.log4net.Extensions.Logging
{
    public class Log4NetSettings
    {
        /// <summary>The log4net XML configuration (a &lt;log4net&gt; element) as text.</summary>
        public string ConfigXmlContent { get; set; }
    }
}
