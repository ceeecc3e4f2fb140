/*
 * Holds one note's id, title and timestamps; a new instance takes the current local time as its
 * creation date and has no update date until one is assigned.
 */
using System;

namespace ZaldeZa.Innovator {
    public class NoteDataInfo {
        /// <summary>Get data Id</summary>
        public string Id { get; private set; }

        public string Title { get; set; }
        
        /// <summary>Get deta created date</summary>
        public DateTime CreateDate { get; set; }
        
        public DateTime? UpdateDate { get; set; }

        /// <summary>Init data Id</summary>
        public NoteDataInfo(string id) {
            this.Id = id;
            this.CreateDate = DateTime.Now;
            this.UpdateDate = null;
        }
    }
}
