/*
 * Defines the JSON envelope of the word API and the Word class, which serves as both the
 * deserialized payload and the SQLite row. JsonProperty attributes map the API field names,
 * sqlite-net attributes shape the Word table, and every property setter goes through
 * BaseModel.SetProperty.
 */
using System;
using System.Collections.Generic;
using SQLite;
using Newtonsoft.Json;
using System.ComponentModel;

namespace WordADay.Models
{
    public class APIModel
    {
        public APIModel() { }
    }

    /// <summary>
    /// WordViewModel deserializes the response body into this class and reads only data.
    /// </summary>
    public class APIGetWords
    {
        public string status;
        public List<Word> data;
    }

    [Table("Word")]
    public class Word : BaseModel
    {
        /// <summary>
        /// sqlite-net's Query&lt;Word&gt; needs a parameterless constructor. This one sets the
        /// strings to empty rather than null, sets Langue to FRANCAIS and IsPublic to true, and
        /// leaves State at the enum's zero value.
        /// </summary>
        public Word()
        {
            Mot = "";
            Definition = "";
            Type = "";
            Exemple = "";
            ID = "";
            Langue = LangueEnum.FRANCAIS;
            IsPublic = true;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one leaves Langue at the enum's zero value.
        /// </summary>
        public Word(string mot, string def, string type, string exemple, string id,bool isPublic)
        {
            Mot = mot;
            Definition = def;
            Type = type;
            Exemple = exemple;
            ID = id;
            IsPublic = isPublic;
        }

        public override string ToString()
        {
            // Only six fields are joined, separated by '|'; the others are left out.
            return Mot + "|" + Definition + "|" + Type + "|" + Exemple + "|" + IsPublic.ToString() + "|" + ID;
        }

        private int _local_id;
        /// <summary>
        /// LocalID 0 means the word is not stored yet, and SaveWord relies on that to choose Insert
        /// over Update.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int LocalID
        {
            get { return _local_id; }
            set { SetProperty(ref _local_id, value); }
        }

        private bool _is_favorite;
        [DefaultValue(false)]
        public bool IsFavorite
        {
            get { return _is_favorite; }
            set { SetProperty(ref _is_favorite, value); }
        }

        private bool _is_public;
        [JsonProperty("isPublic")]
        public bool IsPublic
        {
            get { return _is_public; }
            set { SetProperty(ref _is_public, value); }
        }

        private string _id;
        /// <summary>
        /// The API's "_id" is unique in the table and is the key SaveWord looks up.
        /// </summary>
        [JsonProperty("_id")]
        [Unique]
        public string ID
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        private LangueEnum _langue;
        [JsonProperty("lang")]
        public LangueEnum Langue
        {
            get { return _langue; }
            set { SetProperty(ref _langue, value); }
        }

        private StateEnum _state;
        /// <summary>
        /// DatabaseHandler's SQL compares this column as an integer.
        /// </summary>
        [DefaultValue(StateEnum.UNSEEN)]
        public StateEnum State
        {
            get { return _state; }
            set { SetProperty(ref _state, value); }
        }

        private string _mot;
        [JsonProperty("word")]
        [Unique(), MaxLength(70), NotNull]
        public string Mot
        {
            get { return _mot; }
            set { SetProperty(ref _mot, value); }
        }

        private string _etymologie;
        [JsonProperty("etymology")]
        [MaxLength(500)]
        public string Etymologie
        {
            get { return _etymologie; }
            set { SetProperty(ref _etymologie, value); }
        }

        private string _synonyme;
        [JsonProperty("synonym")]
        [MaxLength(500)]
        public string Synonyme
        {
            get { return _synonyme; }
            set { SetProperty(ref _synonyme, value); }
        }

        private string _antonyme;
        [JsonProperty("antonym")]
        [MaxLength(500)]
        public string Antonyme
        {
            get { return _antonyme; }
            set { SetProperty(ref _antonyme, value); }
        }

        private string _definition;
        [JsonProperty("definition")]
        [MaxLength(500)]
        public string Definition
        {
            get { return _definition; }
            set { SetProperty(ref _definition, value); }
        }

        private string _type;
        [JsonProperty("type"), MaxLength(100)]
        public string Type
        {
            get { return _type; }
            set { SetProperty(ref _type, value); }
        }

        private string _exemple;
        [JsonProperty("example"), MaxLength(500)]
        public string Exemple
        {
            get { return _exemple; }
            set { SetProperty(ref _exemple, value); }
        }

        private DateTime _created_at;
        [JsonProperty("createdAt")]
        public DateTime CreatedAt
        {
            get { return _created_at; }
            set { SetProperty(ref _created_at, value); }
        }
    }

    /// <summary>
    /// This maps to a separate "Words" table, distinct from the "Word" table that DatabaseHandler
    /// uses.
    /// </summary>
    [Table("Words")]
    public class WordList : BaseModel
    {
        private List<Word> _words;

        public List<Word> Words {
            get { return _words; }
            set { SetProperty(ref _words, value); }
        }

        public WordList() {}
    }
}
