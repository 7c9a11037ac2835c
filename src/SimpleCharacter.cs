/*
 * Stores four text fields of a character, saves and loads them as XML with XmlSerializer, and
 * opens the saved file through the shell. FromFile moves a reader to the root element and passes
 * it to Read, which deserializes only a SimpleCharacter root. View first writes the file under the
 * given extension so the program registered for it can open it.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.IO;
using System.Diagnostics;

namespace AlviVik.DDi
{
  public class SimpleCharacter
  {
    public string Name { get; set; }
    public string Race { get; set; }
    public string Class { get; set; }
    public string Gender { get; set; }

    public static SimpleCharacter Read(XmlReader reader)
    {
      // Any other root name gives null without consuming the reader.
      if (reader.Name == "SimpleCharacter")
      {
        XmlSerializer serializer = new XmlSerializer(typeof(SimpleCharacter));
        return (SimpleCharacter)serializer.Deserialize(reader);
      }
      else
      {
        return null;
      }
    }

    public static SimpleCharacter FromFile(string fileName)
    {
      try
      {
        using (XmlTextReader reader = new XmlTextReader(File.OpenRead(fileName)))
        {
          reader.XmlResolver = null;
          if (reader.MoveToContent() == XmlNodeType.Element)
          {
            return Read(reader);
          }
        }
      }
      catch
      {
      }

      // Reached when the file can't be opened or parsed, or holds no root element.
      return null;
    }

    public void WriteToFile(string fileName)
    {
      XmlSerializer serializer = new XmlSerializer(typeof(SimpleCharacter));
      using (FileStream stream = File.Create(fileName))
      {
        serializer.Serialize(stream, this);
      }
    }

    public Process ViewInVisualizer(string fileName)
    {
      return View(fileName, ".dndvis");
    }

    public Process ViewInBuilder(string fileName)
    {
      return View(fileName, ".dnd4e");
    }
  
    public Process View(string fileName, string appExtension)
    {
      if (fileName != null)
      {
        // For example, hero.xml becomes hero.dndvis; an existing file there is opened unchanged.
        fileName = Path.ChangeExtension(fileName, appExtension);
        if (!File.Exists(fileName))
        {
          WriteToFile(fileName);
        }
      }
      else
      {
        fileName = Path.Combine(Path.GetTempPath(), "Character" + appExtension);
        WriteToFile(fileName);
      }

      ProcessStartInfo startInfo = new ProcessStartInfo(fileName) { UseShellExecute = true };
      return Process.Start(startInfo);
    }
  }
}
