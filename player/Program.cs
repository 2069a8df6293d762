// Starts the game in the AuctionSetup scene and reads one command a line from standard input.
using System;

Player player = new Player();
string line;
while (!player.ended && (line = Console.ReadLine()) != null)
{
    string answer = player.Run(line);
    if (answer != "")
    {
        Console.WriteLine(answer);
    }
}
