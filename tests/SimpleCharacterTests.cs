/*
 * xUnit tests check that a SimpleCharacter round-trips through a file, that reading gives null
 * instead of throwing on bad input, and that each viewer writes its application file before
 * starting a process.
 */
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

namespace AlviVik.DDi
{
  public class SimpleCharacterTests
  {
    private static SimpleCharacter Aria()
    {
      return new SimpleCharacter { Name = "Aria", Race = "Elf", Class = "Wizard", Gender = "Female" };
    }

    /// <summary>
    /// Random names keep one run from reading files left by another.
    /// </summary>
    private static string TempName(string extension)
    {
      return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
    }

    [Fact]
    public void WriteToFileThenFromFileGivesBackAllFields()
    {
      string fileName = TempName(".xml");
      Aria().WriteToFile(fileName);
      SimpleCharacter character = SimpleCharacter.FromFile(fileName);
      Assert.Equal(new[] { "Aria", "Elf", "Wizard", "Female" },
        new[] { character.Name, character.Race, character.Class, character.Gender });
    }

    /// <summary>
    /// A missing file, a file cut off before its end tag and another root element all give null.
    /// </summary>
    [Fact]
    public void FromFileGivesNullForMissingMalformedOrOtherRoot()
    {
      string malformed = TempName(".xml");
      File.WriteAllText(malformed, "<SimpleCharacter>");
      string otherRoot = TempName(".xml");
      File.WriteAllText(otherRoot, "<Party/>");
      Assert.Null(SimpleCharacter.FromFile(TempName(".xml")));
      Assert.Null(SimpleCharacter.FromFile(malformed));
      Assert.Null(SimpleCharacter.FromFile(otherRoot));
    }

    /// <summary>
    /// Read looks only at the current node: on Note it gives null, and once moved to the sibling it
    /// parses the character.
    /// </summary>
    [Fact]
    public void ReadTakesOnlyASimpleCharacterElement()
    {
      string xml = "<Party><Note/><SimpleCharacter><Name>Aria</Name></SimpleCharacter></Party>";
      XmlReader reader = XmlReader.Create(new StringReader(xml));
      reader.ReadToDescendant("Note");
      Assert.Null(SimpleCharacter.Read(reader));
      reader.ReadToNextSibling("SimpleCharacter");
      Assert.Equal("Aria", SimpleCharacter.Read(reader).Name);
    }

    [Fact]
    public void ViewWritesTheApplicationFileOnceAndOpensIt()
    {
      string fileName = TempName(".xml");
      string builderFile = Path.ChangeExtension(fileName, ".dnd4e");
      Process process = Aria().ViewInBuilder(fileName);
      process.WaitForExit();
      Assert.Equal(0, process.ExitCode);
      Assert.Equal("Aria", SimpleCharacter.FromFile(builderFile).Name);

      // A second call with another character leaves Aria in place, so an existing .dnd4e file is
      // kept.
      new SimpleCharacter { Name = "Borin" }.ViewInBuilder(fileName).WaitForExit();
      Assert.Equal("Aria", SimpleCharacter.FromFile(builderFile).Name);

      // A null name sends the file to Character.dndvis in the temp folder; deleting it first
      // ensures this run wrote it.
      string tempFile = Path.Combine(Path.GetTempPath(), "Character.dndvis");
      File.Delete(tempFile);
      Aria().ViewInVisualizer(null).WaitForExit();
      Assert.Equal("Aria", SimpleCharacter.FromFile(tempFile).Name);
    }
  }
}
