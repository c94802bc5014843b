using System;

// Starts level 0, then plays one typed action a line until the input ends.
Levels.Start();
string line;
while ((line = Console.ReadLine()) != null) {
    Player.Do(line);
}
