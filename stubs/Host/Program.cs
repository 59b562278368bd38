// The device: starts the app's activity by name, as Android does from the manifest, then prints the screen and
// takes one action a line from standard input (a terminal or a piped script; the end of input quits).
using System;
using DeviceHost;

var activity = Type.GetType("jalraren.Droid.MainActivity, jalrarenDroid");
if (activity == null)
{
    Console.Error.WriteLine("jalraren.Droid.MainActivity (jalrarenDroid) is not there to start.");
    return 1;
}
var device = new DeviceEngine();
Console.WriteLine(device.Start(activity));
string line;
while ((line = Console.ReadLine()) != null)
{
    if (string.IsNullOrWhiteSpace(line))
    {
        continue;
    }
    if (Console.IsInputRedirected)
    {
        Console.WriteLine("> " + line);
    }
    string screen;
    try
    {
        screen = device.Do(line);
    }
    catch (ArgumentException e)
    {
        Console.WriteLine(e.Message);
        continue;
    }
    if (screen == null)
    {
        break;
    }
    Console.WriteLine(screen);
}
return 0;
