// The console host: builds the GamePlay scene at the saved level and plays it by typed commands,
// one a line, printing the screen after each. End of input ends the run.
using System;

Console.WriteLine("commands: tap METHOD, touch NAME, leave NAME, hit NAME, crash NAME, press BUTTON, throttle X, wait SECONDS");
Host.Start();
Console.WriteLine(Host.Screen());
string line;
while ((line = Console.ReadLine()) != null)
    Console.WriteLine(Host.Do(line));
