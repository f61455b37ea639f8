// The device stand-in: Android launching the app, a screen printed as text, a person's input from stdin.
using System;
using Xamarin.Forms.Platform.Android;

var host = AndroidHost.Launch(typeof(dalrabex.Droid.Resource).Assembly);
Console.Write(host.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0) continue;
    Console.WriteLine("> " + line);
    Console.Write(host.Run(line));
}
