using System.Collections.Generic;
using System;

namespace Melvanex.Domain.Aggregates.JournalAgg
{
    /// <summary>
    /// One change set of the journal (one CorrelationId) with its modifications.
    /// </summary>
    public class MultiChange
    {
        public Guid CorrelationId { get; set; }
        public IList<Modification> Modifications { get; set; } = new List<Modification>();
    }
}
