/*
 * Holds one file attached to a master contract: its attachment type, name, file type, URL and
 * upload time.
 */
using System.ComponentModel.DataAnnotations;
using System;

namespace Melvanex.Domain.Aggregates.MasterContractAgg
{
    /// <summary>
    /// A file attached to a master contract.
    /// </summary>
    public class MasterContractAttachment : AggregateRoot
    {
        public int MasterContractId { get; set; }
        public int AttachmentTypeId { get; set; }
        /// <summary>
        /// FileName and Url carry Required, so validation rejects them when null or empty; FileType
        /// has no such check.
        /// </summary>
        [Required]
        public string FileName { get; set; }
        public string FileType { get; set; }
        [Required]
        public string Url { get; set; }
        public DateTime UploadDate { get; set; }
    }
}
