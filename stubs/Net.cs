// Stand-in for the game's score server: keeps the uploaded record scores; no network.
using System;
using System.Collections.Generic;

public class Net
{
    public static Net _Instance = new Net();

    public List<int> uploaded = new List<int>();

    public void UploadTime(int score)
    {
        uploaded.Add(score);
        Console.WriteLine("upload: " + score);
    }
}
