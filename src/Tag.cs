using System;

namespace Mobster
{
    /// <summary>
    /// Tags are used to categorize songs into playlists.
    /// For example, hardrock, alternative, female vocalist, NC-17.
    /// Multiple users can use the same tag making it possible
    /// to combine different lists into one big, awesome list.
    /// This is why Mobster is awesome!
    /// </summary>
    public class Tag : IComparable<Tag>
    {
        string name;
        StringSet users;

        public Tag(string name, params string[] users)
        {
            this.name = name;
            this.users = new StringSet(users);
        }


        public StringSet Users
        {
            get { return users; }
        }


        public string Name
        {
            get { return name; }
        }

        #region IComparable<Tag> Members

        /// <summary>
        /// Tags shared by more users sort first; for example, a tag with 3 users comes before one
        /// with 1. Equal counts fall back to name order. A null tag throws.
        /// </summary>
        public int CompareTo(Tag tag)
        {
            int val = tag.users.Count.CompareTo(users.Count);

            if (val == 0)
                val = name.CompareTo(tag.name);

            return val;
        }

        #endregion
    }
}
