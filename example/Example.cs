/*
 * Writes a character when given five arguments, reads it back from the file named first, prints
 * its fields, then opens two viewers in turn.
 */
#:project ../src/AlviVik.DDi.csproj
using System;
using AlviVik.DDi;

public class Example
{
  public static int Main(string[] args)
  {
    string fileName = args[0];
    // With fewer than five arguments, the file must already hold a character.
    if (args.Length >= 5)
    {
      new SimpleCharacter { Name = args[1], Race = args[2], Class = args[3], Gender = args[4] }.WriteToFile(fileName);
    }

    SimpleCharacter character = SimpleCharacter.FromFile(fileName);
    if (character == null)
    {
      Console.WriteLine(fileName + " holds no SimpleCharacter");
      return 1;
    }

    Console.WriteLine(character.Name + " " + character.Race + " " + character.Class + " " + character.Gender);
    character.ViewInBuilder(fileName).WaitForExit();
    character.ViewInVisualizer(fileName).WaitForExit();
    return 0;
  }
}
