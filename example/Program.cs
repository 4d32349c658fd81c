// The start: builds the menu, then plays one typed command a line until the input ends.
using System;

Game.Start();
Console.WriteLine(Game.Status());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    try
    {
        Game.Command(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("Error: " + e.GetType().Name + ": " + e.Message);
    }
    Console.WriteLine(Game.Status());
}
