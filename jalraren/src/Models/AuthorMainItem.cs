/*
 * Shapes the editors list: RootAuthorsingMain is the envelope, its Value is a ValueAuthorsing, and
 * that holds one RootAuthorsing per editor.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models.AuthorMainItem
{
    /// <summary>
    /// An editor, as listed by Combo/Authors.
    /// </summary>
    public class RootAuthorsing
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string FullName { get; set; }
        public string AuthorBio { get; set; }
        public string ProfilePhoto { get; set; }
        public DateTime CreateDate { get; set; }
        public bool IsActive { get; set; }
        public bool BioVisible { get; set; }
    }

    public class ValueAuthorsing
    {
        /// <summary>
        /// The list property is named like its element class, so inside Value the JSON must carry
        /// the list under the key RootAuthorsing.
        /// </summary>
        public List<RootAuthorsing> RootAuthorsing { get; set; }
    }

    public class RootAuthorsingMain
    {
        public ValueAuthorsing Value { get; set; }
        /// <summary>
        /// ErrorCode and ErrorMessage are object, so any JSON value the feed sends there is kept as
        /// it comes.
        /// </summary>
        public object ErrorCode { get; set; }
        public object ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
