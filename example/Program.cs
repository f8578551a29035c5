using System;

/// <summary>
/// The start: opens the game on the title, then carries out one host command a line from
/// standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start();
        string Line;
        while ((Line = Console.ReadLine()) != null)
        {
            try
            {
                string Output = Host.Command(Line);
                if (Output.Length > 0)
                {
                    Console.WriteLine(Output);
                }
            }
            catch (Exception e)
            {
                // A wrong command is said and the host goes on.
                Console.WriteLine(e.Message);
            }
        }
    }
}
