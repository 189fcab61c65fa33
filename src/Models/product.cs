/*
 * Product entity. The price is free text, and the picture can be held as a file path in image or
 * as raw bytes in img.
 */
using System;

namespace myZone.Models
{
    public partial class product
    {

        public int Id { get; set; }
        public string title { get; set; }
        /// <summary>
        /// Stored as text such as "1,500/-". ProductRepository.getList strips the commas and the
        /// trailing dash and slash before parsing it as an int.
        /// </summary>
        public string price { get; set; }
        public Nullable<int> Cid { get; set; }
        public Nullable<int> Bid { get; set; }
        public string picture { get; set; }
        public string image { get; set; }
        public byte[] img { get; set; }
        public Nullable<int> pid { get; set; }
        public Nullable<int> csid { get; set; }

        public virtual Brand Brand { get; set; }
        public virtual category category { get; set; }
        public virtual custmer custmer { get; set; }
        public virtual user user { get; set; }
    }
}
