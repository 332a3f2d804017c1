using System;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    /// <summary>
    /// One build of a build type, as the builds tab lists it.
    /// </summary>
    [Author("Jan Nowak")]
    public class BuildDataDescriptor
    {
        public string BuildNumber { get; set; }

        public string BuildStatus { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime FinishTime { get; set; }

        public string RequestedBy { get; set; }

        public string DropLocation { get; set; }
    }
}
