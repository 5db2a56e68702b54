// The start of the program: what the Unity player does and no more. It creates the GameRoot object on
// the stand-in engine, brings in the objects of the scenes the game loads (SceneStandIn) and runs frames
// until the game quits, or the state given with --until has been entered (and 60 more frames have run),
// or --frames frames have run (default 3000, 100 s of game time); then the application quits. A state
// given with --until that is never entered ends it with exit code 1.
using System;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        int frames = 3000;
        EGameStateType until = EGameStateType.None;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--frames") frames = int.Parse(args[i + 1]);
            else if (args[i] == "--until") until = (EGameStateType)Enum.Parse(typeof(EGameStateType), args[i + 1]);
        }

        EngineLoop.FrameSleepMilliseconds = 1;
        SceneStandIn.Install();
        new GameObject("GameRoot").AddComponent<GameRoot>();
        bool reached = EngineLoop.RunUntil(() => until != EGameStateType.None && GameRoot.CurState == until, frames);
        if (reached)
        {
            EngineLoop.Run(60);
        }
        EngineLoop.Quit();
        return reached || until == EGameStateType.None ? 0 : 1;
    }
}
