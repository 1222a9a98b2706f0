/*
 * Records a file attached to a deal; Validate throws when FileName or Url is null, empty or white
 * space, while FileType may be left unset.
 */
using System.ComponentModel.DataAnnotations;
using System;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A file attached to a deal.
    /// </summary>
    public class DealAttachment : AggregateRoot
    {
        public int DealId { get; set; }
        public int AttachmentTypeId { get; set; }
        [Required]
        public string FileName { get; set; }
        public string FileType { get; set; }
        [Required]
        public string Url { get; set; }
        public DateTime UploadDate { get; set; }
    }
}
