using System;
using System.Text.RegularExpressions;

namespace numerationLib
{
    /// <summary>
    /// Builds a position's number from its tree path and the numbering template. In the template
    /// ^N% stands for one level's 1-based index padded to N digits; the text between placeholders
    /// is copied. Levels deeper than the template reuse its last placeholder.
    /// </summary>
    public class libChiffre
    {
        public string getShifar(string treePath, string model)
        {
            try
            {
                string[] levels = treePath.Split(':');
                MatchCollection holders = Regex.Matches(model, @"\^(\d+)%");
                string _out = holders.Count > 0 ? model.Substring(0, holders[0].Index) : model;
                for (int i = 1; i <= levels.Length; i++)
                {
                    int index = Int32.Parse(levels[i - 1]) + 1;
                    if (holders.Count == 0) continue;
                    int j = Math.Min(i, holders.Count) - 1;
                    int textStart = holders[j].Index + holders[j].Length;
                    int textEnd = j + 1 < holders.Count ? holders[j + 1].Index : model.Length;
                    _out += index.ToString().PadLeft(Int32.Parse(holders[j].Groups[1].Value), '0');
                    _out += model.Substring(textStart, textEnd - textStart);
                }
                return _out.TrimEnd(' ');
            }
            catch
            {
                return "";
            }
        }
    }
}
