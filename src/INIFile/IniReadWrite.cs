/*
 * Keeps an INI file in memory as a list of text lines and edits that list in place. Sections are
 * lines like [name], entries are name=value, and lines starting with '#' or ';' are comments. The
 * file-name constructor loads the lines, every query and edit method works on that list, and
 * nothing reaches disk until Save rewrites the whole file. SearchCaptionLine and SearchEntryLine
 * find lines for the get, set, comment and delete calls, while getAllCaptions and exportToXml
 * parse lines with the two regular expressions built in the constructor. Section lookups ignore
 * case; entry names follow the CaseSensitive flag.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace INIFile
{
    public class IniReadWrite
    {
        /// <summary>
        /// Field initializers run before this body, so CommentCharacters is already set when the
        /// patterns are built, and both patterns accept an optional trailing comment. An entry
        /// needs a non-empty value with no '=', '#' or ';' in it, so a line like 'key=' does not
        /// match regEntry.
        /// </summary>
        public IniReadWrite()
        {
            regCommentStr = "(\\s*[" + CommentCharacters + "](?<comment>.*))?";
            regEntry = new Regex("^[ \\t]*(?<entry>([^=])+)=(?<value>([^=" + CommentCharacters + "])+)" + regCommentStr + "$");
            regCaption = new Regex("^[ \\t]*(\\[(?<caption>([^\\]])+)\\]){1}" + regCommentStr + "$");
        }

        /// <summary>
        /// Throws IOException when the file is missing. Each line is stored with its trailing
        /// whitespace removed, and nothing is parsed at load time.
        /// </summary>
        public IniReadWrite(string filename) : this()
        {
            if (!File.Exists(filename))
                throw new IOException("File " + filename + "  not found");

            this.FileName = filename;

            using (StreamReader rd = new StreamReader(FileName))
            {
                while (!rd.EndOfStream) lines.Add(rd.ReadLine().TrimEnd());
            }
        }

        /// <summary>
        /// Returns false without writing when no file name is set, as after the parameterless
        /// constructor. Otherwise it overwrites the file with the current lines, and any failure
        /// comes out as an IOException naming the file.
        /// </summary>
        public bool Save()
        {
            if (FileName == "") return false;

            try
            {
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    foreach (string line in lines) sw.WriteLine(line);
                }
            }
            catch (IOException ex)
            {
                throw new IOException("Fehler beim Schreiben der Datei " + fileName, ex);
            }
            catch
            {
                throw new IOException("Fehler beim Schreiben der Datei " + fileName);
            }

            return true;
        }

        public string fileName
        {
            get { return FileName; }
            set { FileName = value; }
        }
        public string getDirectory()
        {
            return Path.GetDirectoryName(FileName);
        }

        /// <summary>
        /// Returns the index of the first line that is exactly [Caption] after trimming, or -1 if
        /// there is none, so a header with a comment on the same line is not matched here. With
        /// CaseSensitive false, both sides are lowercased before the comparison.
        /// </summary>
        private int SearchCaptionLine(string Caption, bool CaseSensitive)
        {
            if (!CaseSensitive) Caption = Caption.ToLower();
            for (int ii = 0; ii < lines.Count; ii++)
            {
                string line = lines[ii].Trim();
                if (line == "") continue;
                if (!CaseSensitive) line = line.ToLower();
                if (line == "[" + Caption + "]") return ii;  // if found then return line
            }
            return -1;
        }

        private int SearchEntryLine(string Caption, string Entry, bool CaseSensitive)
        {
            // Lowercasing the caption and searching with CaseSensitive false makes the section
            // lookup case-insensitive whatever the flag says.
            Caption = Caption.ToLower();
            if (!CaseSensitive) Entry = Entry.ToLower();

            int captionLine = SearchCaptionLine(Caption, false);
            if (captionLine < 0) return -1;

            // Only the section body is scanned: the walk ends at the next line starting with '['.
            // The first line whose text before its first '=' equals Entry wins, and a line without
            // '=' is compared as a whole.
            for (int ii = captionLine + 1; ii < lines.Count; ii++)
            {
                string line = lines[ii].Trim();
                if (line == "") continue;
                if (!CaseSensitive) line = line.ToLower();
                if (line.StartsWith("[")) return -1;                // if end of caption is reached then return -1
                if (Regex.IsMatch(line, "^[ \\t]*[" + CommentCharacters + "]")) continue;   // if comment only continue
                // The name before '=' must match whole: "port" does not hit "portname=...".
                if (line.Split('=')[0].Trim() == Entry) return ii;  // if found then return line
            }

            return -1;
        }

        public bool commentValue(string Caption, string Entry, bool CaseSensitive)
        {
            int line = SearchEntryLine(Caption, Entry, CaseSensitive);
            if (line < 0) return false;

            // Prefixes '#', the first comment character, so later lookups skip the line while
            // setValue can still reactivate it.
            lines[line] = CommentCharacters[0] + lines[line];
            return true;
        }

        public bool deleteValue(string Caption, string Entry, bool CaseSensitive)
        {
            // Only the first matching line in the section is removed; any later duplicates stay.
            int line = SearchEntryLine(Caption, Entry, CaseSensitive);
            if (line < 0) return false;

            lines.RemoveAt(line);
            return true;
        }

        /// <summary>
        /// Returns an empty string both when the entry is missing and when it has no '='. A
        /// trailing comment after the value is not part of it.
        /// </summary>
        public string getValue(string Caption, string Entry, bool CaseSensitive)
        {
            int line = SearchEntryLine(Caption, Entry, CaseSensitive);
            if (line < 0) return "";

            // For example, 'port = 502 ; tcp' gives ' 502 ; tcp' after the '='. That text is cut
            // at ';' and trimmed to '502', so a '#' or ';' anywhere in a value ends it.
            int idx = lines[line].IndexOf("=");
            if (idx < 0) return "";

            string value = lines[line].Substring(idx+1);
            int comment = value.IndexOfAny(CommentCharacters.ToCharArray());
            return ((comment < 0) ? value : value.Substring(0, comment)).Trim();
        }

        public bool setValue(string Caption, string Entry, string Value, bool CaseSensitive)
        {
            // Because of these lowercasings, a new section header is always written in lowercase,
            // and the entry name is too when CaseSensitive is false.
            Caption     = Caption.ToLower();
            if (!CaseSensitive) Entry       = Entry.ToLower();

            int foundcommentline = -1;

            int captionLine = SearchCaptionLine(Caption, false);
            // For an unknown section, the header and the entry are appended at the end of the
            // file.
            if (captionLine < 0)
            {
                lines.Add("[" + Caption + "]");
                lines.Add(Entry + "=" + Value);
                return true;
            }

            int entryLine = SearchEntryLine(Caption, Entry, CaseSensitive);

            // An existing active entry lies before the next header. The walk therefore reaches and
            // replaces it before the header branch could insert a second copy.
            for (int ii = captionLine + 1; ii < lines.Count; ii++)
            {
                string line = lines[ii].Trim();
                if (!CaseSensitive) line = line.ToLower();
                if (line == "") continue;
                if (line.StartsWith("["))        // end of caption is reached
                {
                    // When the entry is missing and another section follows, the new line goes
                    // just before that header and after any blank lines. This happens even if a
                    // commented-out candidate was seen.
                    lines.Insert(ii, Entry + "=" + Value);
                    return true;
                }

                // Commented lines are considered only when the entry does not already exist as an
                // active line.
                if ((entryLine < 0) && Regex.IsMatch(line, "^[ \\t]*[" + CommentCharacters + "]"))   // line is a comment only
                {
                    // One comment character is stripped. With Value '502', '#port=502' becomes
                    // 'port=502' (lowercased when CaseSensitive is false), and no new line is
                    // added.
                    string uncommented = line.Substring(1).Trim();
                    if (uncommented.Split('=')[0].Trim() == Entry)
                    {
                        int idx = uncommented.IndexOf("=");
                        if (idx > 0 && Value == uncommented.Substring(idx + 1).Trim())
                        {
                            lines[ii] = uncommented;      // decomment the line
                            return true;
                        }
                        // When the name matches but the value differs, this spot is remembered so
                        // the new line can go right after the commented one.
                        foundcommentline = ii;
                    }
                }
                else
                {
                    if (line.Split('=')[0].Trim() == Entry)
                    {
                        // The whole line is rebuilt, so the original spacing and any trailing
                        // comment are lost.
                        lines[ii] = Entry + "=" + Value;
                        return true;
                    }
                }
            }

            // This point is reached only when the section runs to the end of the file. A recorded
            // comment line always lies past the header, so its index is above zero; without one,
            // the entry becomes the first line of the section.
            if (foundcommentline > 0)
            {
                lines.Insert(foundcommentline + 1, Entry + "=" + Value);
            }
            else
            {
                lines.Insert(captionLine + 1, Entry + "=" + Value);
            }

            return true;
        }


        /// <summary>
        /// Returns the entries of the first section matching Caption (ignoring case), keyed by name
        /// in SortedList order, with comment-only lines skipped. Unlike getValue, values keep any
        /// trailing comment, and a line without '=' becomes a key with an empty value. A name that
        /// occurs twice makes Add throw ArgumentException, and a missing section gives an empty
        /// list.
        /// </summary>
        public SortedList<string, string> getCaption(string Caption)
        {
            SortedList<string, string> ret = new SortedList<string, string>();

            bool found = false;
            for (int ii = 0; ii < lines.Count; ii++)
            {
                string line = lines[ii].Trim();
                if (line == "") continue;

                if (!found)
                {
                    if (line.ToLower() == ("[" + Caption + "]").ToLower())
                    {
                        found = true;
                        continue;
                    }
                }
                else
                {
                    if (line.StartsWith("[")) break;

                    if (Regex.IsMatch(line, "^[ \\t]*[" + CommentCharacters + "]")) continue;

                    int idx = line.IndexOf("=");
                    if (idx < 0)
                    {
                        ret.Add(line, "");
                    }
                    else
                    {
                        ret.Add(line.Substring(0, idx).Trim(), line.Substring(idx + 1).Trim());
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Lists section names in file order, duplicates included. Because it uses regCaption, it
        /// also accepts a header followed by a comment, which SearchCaptionLine does not.
        /// </summary>
        public List<string> getAllCaptions()
        {
            List<string> captions = new List<string>();

            for (int ii = 0; ii < lines.Count; ii++)
            {
                string line = lines[ii];
                Match cap = regCaption.Match(lines[ii]);
                if (cap.Success)
                {
                    captions.Add(cap.Groups["caption"].Value.Trim());
                }
            }

            return captions;
        }

        /// <summary>
        /// Section and entry names become XML element names, so names that are invalid in XML make
        /// CreateElement throw; values are stored as text, so '&' and '<' are escaped.
        /// </summary>
        public XmlDocument exportToXml()
        {
            XmlDocument Ret = new XmlDocument();
            XmlElement Conf;

            // The root element takes the file name without its extension, so 'inverter.ini' gives
            // <inverter>.
            Conf = Ret.CreateElement(Path.GetFileNameWithoutExtension(fileName));
            Ret.AppendChild(Conf);

            XmlElement currCaption = null;
            // Entries before the first header go directly under the root. Lines that match neither
            // pattern are left out, such as comments, blank lines, 'key=' with no value, or values
            // containing '='.
            for (int ii = 0; ii < lines.Count; ii++)
            {
                string line = lines[ii];
                Match entry = regEntry.Match(lines[ii]);
                Match cap   = regCaption.Match(lines[ii]);
                if (cap.Success)
                {
                    currCaption = Ret.CreateElement(cap.Groups["caption"].Value.Trim());
                    Conf.AppendChild(currCaption);
                }
                else if (entry.Success)
                {
                    XmlElement elConf = Ret.CreateElement(entry.Groups["entry"].Value.Trim());
                    elConf.InnerText = entry.Groups["value"].Value.Trim();
                    if (currCaption == null)
                        Conf.AppendChild(elConf);
                    else
                        currCaption.AppendChild(elConf);
                }
            }

            return Ret;
        }

        private Regex regEntry;
        private Regex regCaption;

        /// <summary>
        /// Holds the whole file as text lines; every method reads or edits this list, and only Save
        /// writes it back.
        /// </summary>
        private List<string> lines = new List<string>();

        private string FileName = "";
        /// <summary>
        /// Each of these characters starts a comment, both in the regex character classes and in
        /// getValue and SearchEntryLine. The first one is the character used when commenting out a
        /// line.
        /// </summary>
        private string CommentCharacters = "#;";
        private string regCommentStr = "";
    }
}
