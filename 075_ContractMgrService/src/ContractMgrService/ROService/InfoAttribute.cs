using System;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// Names the developer, the date and what a service or method does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class InfoAttribute : Attribute
    {
        public InfoAttribute(string developer, string date, string description)
        {
            Developer = developer;
            Date = date;
            Description = description;
        }

        public string Developer { get; private set; }

        public string Date { get; private set; }

        public string Description { get; private set; }
    }
}
