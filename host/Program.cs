/*
 * Builds the scene, then runs console commands until input ends or quit.
 */
using System;

Host.start();
string line;
while ((line = Console.ReadLine()) != null && Host.run(line))
{
}
