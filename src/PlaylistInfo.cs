/*
 * Holds one listed playlist: name, creator and description are settable, and the tag list is
 * created with the object and exposed only through its getter.
 */
using System.Collections.Generic;

namespace Mobster
{
    /// <summary>
    /// A playlist as the service lists it: name, creator, description and tags.
    /// </summary>
    public class PlaylistInfo
    {
        string name;
        string creator;
        string description;
        /// <summary>
        /// The list is never replaced, so callers fill it by adding to the one the Tags property
        /// returns.
        /// </summary>
        readonly List<string> tags = new List<string>();

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Creator
        {
            get { return creator; }
            set { creator = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public List<string> Tags
        {
            get { return tags; }
        }
    }
}
