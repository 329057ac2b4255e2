// Stand-in for the Java runtime's javaw.exe: prints the arguments it was started with, one a line.
using System;

public static class Javaw
{
    public static void Main(string[] args)
    {
        Console.WriteLine("javaw started in " + Environment.CurrentDirectory);
        foreach (string arg in args)
        {
            Console.WriteLine(arg);
        }
    }
}
