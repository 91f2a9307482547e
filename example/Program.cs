/*
 * Reads taps from standard input, one per line, echoes each and turns it into a signal dispatch or
 * a tile click through Host, then advances the simulated engine so the commands' routines can
 * finish. Main points Host's log at the console, starts the main scene and runs one tap's worth of
 * time before reading any input. The loop ends when input runs out or a command calls
 * Application.Quit, and a failing tap prints its error without ending the run.
 */
using System;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// The start: runs the game from its main scene and turns the taps read from standard input, one
/// a line, into what the UI's buttons would dispatch.
/// </summary>
public static class Program
{
    /// <summary>
    /// Simulated seconds after each tap, enough for its routine to end.
    /// </summary>
    const float TapTime = 5f;

    /// <summary>
    /// Printed whenever Tap returns false: an unknown first word, or an argument that fails its
    /// case's check.
    /// </summary>
    const string Taps = "taps: warning yes|no, world Rural|Infrastructure|Property, ar, pathway Environmental|Drone, "
        + "panorama, fact N, back world|pathway|selection|interaction, wait S";

    /// <summary>
    /// The last skybox reported; Engine.Reset clears RenderSettings.skybox, so this starts equal to
    /// it.
    /// </summary>
    static Material skybox;

    public static void Main()
    {
        Host.print = line => Console.WriteLine("  " + line);
        Host.Start();
        // Lets the start-up routines from WorldRoot's Awake progress before the first tap.
        Engine.Run(TapTime);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                if (!Tap(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                {
                    Console.WriteLine(Taps);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("  error: " + e.Message);
            }
        }
        Console.WriteLine(Engine.quit ? "Application.Quit" : "end of input");
    }

    static bool Tap(string[] words)
    {
        // A missing argument becomes "", which fails every guarded case and falls to default.
        string arg = words.Length > 1 ? words[1] : "";
        switch (words.Length > 0 ? words[0] : "")
        {
            case "warning" when arg == "yes" || arg == "no":
                Host.Signal<WarningTapSignal>().Dispatch(arg == "yes");
                break;
            // NumberOfItems parses as a name but is refused, since it means no world.
            case "world" when Enum.TryParse(arg, out WORLDS world) && world < WORLDS.NumberOfItems:
                Host.ClickWorld(world);
                break;
            case "ar":
                Host.Signal<TapARSignal>().Dispatch();
                break;
            case "pathway" when Enum.TryParse(arg, out PATHWAYS pathway) && pathway < PATHWAYS.NumberOfItems:
                // With no world loaded, Train is null and the pathway gets a null transform.
                Host.Signal<TapPathwaySignal>().Dispatch(pathway, Host.Train?.transform);
                break;
            case "panorama":
                Host.Signal<TapPanoramaSignal>().Dispatch();
                break;
            case "fact" when int.TryParse(arg, out int fact):
                Host.Signal<TapFunFactSignal>().Dispatch(fact);
                break;
            // Back gives null for an unknown target, so the pattern fails and default prints the
            // usage line.
            case "back" when Back(arg) is Signal back:
                back.Dispatch();
                break;
            // Runs exactly the given time instead of TapTime, and returns before the skybox check;
            // "wait 1" runs Math.Round(1 / 0.02) = 50 frames.
            case "wait" when float.TryParse(arg, out float seconds):
                Engine.Run(seconds);
                Console.WriteLine(Host.Train == null ? "  no world loaded" : $"  train body at {Host.Train._body.position}, cars: {Host.Cars}");
                return true;
            default:
                return false;
        }
        // Five seconds at 0.02 s per frame is 250 frames.
        Engine.Run(TapTime);
        // Only a changed skybox is printed, so a tap that leaves it alone adds no line.
        if (RenderSettings.skybox != skybox)
        {
            skybox = RenderSettings.skybox;
            Console.WriteLine("  skybox: " + skybox?.name);
        }
        return true;
    }

    static Signal Back(string to) => to switch
    {
        "world" => Host.Signal<BackToWorldSignal>(),
        "pathway" => Host.Signal<BackToPathwaySignal>(),
        "selection" => Host.Signal<BackToWorldSelectionSignal>(),
        "interaction" => Host.Signal<BackToInteractionModeSignal>(),
        _ => null,
    };
}
