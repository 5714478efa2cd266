/*
 * Holds one XSPF playlist: its header fields, its songs, and tags that record which users applied
 * each tag name. Read builds an instance from a parsed document, taking tags only from an
 * extension element whose application attribute matches the site. Write produces upload bytes from
 * a PlaylistInfo and player tracks rather than from an Xspf instance. A tag stays in the list only
 * while at least one user holds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Mobster.Players;

namespace Mobster {
    public class Xspf : XmlObject {
        private string name;
        private string description;
        private string creator;
        private string location;
        private string info;

        private readonly List<Tag> tags = new List<Tag>();
        private readonly List<Song> songs = new List<Song>();

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public string Creator {
            get { return creator; }
            set { creator = value; }
        }

        public string Description {
            get { return description; }
            set { description = value; }
        }

        public string Location {
            get { return location; }
            set { location = value; }
        }

        public string Info {
            get { return info; }
            set { info = value; }
        }

        /// <summary>
        /// True when Location mentions the site's domain anywhere. A null location counts as false.
        /// </summary>
        public bool OnFennonor {
            get { return Location != null && Location.Contains("fennonor.com"); }
        }

        public List<Song> Songs {
            get {
                return songs;
            }
        }

        /// <summary>
        /// Sorts the shared list in place on every read, so callers get the live list in sorted
        /// order. The order comes from Tag's own comparison.
        /// </summary>
        public List<Tag> Tags {
            get {
                tags.Sort();
                return tags;
            }
        }

        public Tag GetTag(string name) {
            foreach (var tag in tags) {
                if (Utils.Equals(name, tag.Name))
                    return tag;
            }
            return null;
        }

        /// <summary>
        /// Returns the names of the tags this user has applied.
        /// </summary>
        public StringSet GetTags(string user) {
            var tagset = new StringSet();
            foreach (var tag in tags) {
                if (tag.Users.Contains(user)) {
                    tagset.Add(tag.Name);
                }
            }
            return tagset;
        }

        /// <summary>
        /// Removes the user from every tag and drops tags left with no users. Tags are removed in a
        /// second loop because removing from the list while enumerating it would throw.
        /// </summary>
        public void ClearTags(String user) {
            var removed = new List<Tag>();
            foreach (var tag in tags) {
                if (tag.Users.Contains(user)) {
                    tag.Users.Remove(user);
                    if (tag.Users.Count == 0) {
                        removed.Add(tag);
                    }
                }
            }
            foreach (var tag in removed) {
                tags.Remove(tag);
            }
        }

        /// <summary>
        /// Reuses an existing tag with the same name, matched by Utils.Equals, so several users
        /// share one Tag object.
        /// </summary>
        public void AddTag(string name, string user) {
            Tag tag = GetTag(name);
            if (tag == null) {
                tag = new Tag(name);
                tags.Add(tag);
            }            
            tag.Users.Add(user);
        }

        /// <summary>
        /// Header fields are read from children of the document through GetChildValue. Each track
        /// yields a Song from its title, creator and album, with creator used as the artist.
        /// </summary>
        public static Xspf Read(XmlDocument doc) {
            Console.WriteLine(@"Reading Xspf");
            var xspf = new Xspf();
            xspf.Name = GetChildValue(doc, "title");
            xspf.Description = GetChildValue(doc, "annotation");
            xspf.Creator = GetChildValue(doc, "creator");
            xspf.Location = GetChildValue(doc, "location");
            xspf.Info = GetChildValue(doc, "info");

            /* read the track list */
            var tracks = GetChild(doc, "trackList");
            foreach (XmlElement trackElement in GetChildren(tracks, "track")) {
                string artist = GetChildValue(trackElement, "creator");
                string album = GetChildValue(trackElement, "album");
                string title = GetChildValue(trackElement, "title");
                xspf.Songs.Add(new Song(title, artist, album));
            }
            
            /* read the meta information */
            var meta = GetChild(doc, "extension");
            if (meta != null) {
                string app = meta.GetAttribute("application");
                // Extensions from any other application are ignored. Each tag element's user
                // attribute and text go through AddTag, so repeated names merge into one Tag.
                if ("http://www.fennonor.com".Equals(app)) {
                    // tags
                    foreach (XmlElement tag in GetChildren(meta, "tag")) {
                        string user = tag.GetAttribute("user");
                        string name = tag.InnerText;
                        xspf.AddTag(name, user);
                    }
                }
            }  
            return xspf;
        }



        /// <summary>
        /// Writes a root in the XSPF namespace with version 0, and uses the current username as
        /// creator rather than playlist.Creator. Tags are written as plain tag elements directly
        /// under playlist; Read looks for tags only inside an extension element.
        /// </summary>
        public static byte[] Write(PlaylistInfo playlist, List<ITrack> tracks) {
            /* open a stream to write to */
            var stream = new MemoryStream();
            var writer = new XmlTextWriter(new StreamWriter(stream));
            writer.WriteStartDocument();
            writer.WriteStartElement("playlist", "http://xspf.org/ns/0/");
            writer.WriteAttributeString("version", "0");
            writer.WriteElementString("title", playlist.Name);
            writer.WriteElementString("annotation", playlist.Description);
            writer.WriteElementString("creator", Options.Value.Username);

            /* write the tags */
            foreach (var tag in playlist.Tags) {
                writer.WriteElementString("tag", tag);                
            }

            /* write the tracks */
            writer.WriteStartElement("trackList");
            foreach (ITrack track in tracks) {
                writer.WriteStartElement("track");
                writer.WriteElementString("creator", track.Artist);
                writer.WriteElementString("album", track.Album);
                writer.WriteElementString("title", track.Name);
                writer.WriteEndElement();
            }

            // Closes trackList, and the next call closes playlist. These end calls must mirror the
            // order of the start calls.
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndDocument();

            /* return the written bytes */
            writer.Flush();
            writer.Close();
            return stream.ToArray();
        }
    }

}
