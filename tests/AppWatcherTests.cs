/*
 * Checks that AppWatcher coalesces package installs into AppsExternalChanged messages after a
 * delay, and that it sends none while paused or after Stop. Each test installs uniquely named
 * packages and counts the messages a MessageRecorder catches. The base class constructor empties
 * the registry and removes every main package before each test.
 */
using Windows.ApplicationModel;
using Wintoys.Data.Messages;
using Wintoys.Utils;

namespace Wintoys.Tests;

public class AppWatcherTests : StandInTest
{
    private static int Installs;

    private static void Install() => new Package() { DisplayName = "App", Id = new() { FullName = $"App{++Installs}_1.0.0.0_x64__pub", FamilyName = $"App{Installs}_pub" } }.Install();

    private static async Task<int> ChangesAfter(Action act)
    {
        // The recorder is registered before act runs, so any message the action causes is counted;
        // disposing it stops recording.
        using var changes = new MessageRecorder<AppsExternalChanged>();
        act();
        // 2.5 s covers the debounce. The burst test shows no message by 1 s and one by 2.5 s.
        await Task.Delay(2_500);
        return changes.Messages.Count;
    }

    [Fact]
    public async Task An_install_burst_brings_one_change_after_the_debounce()
    {
        var watcher = new AppWatcher();
        await watcher.Start();

        using var changes = new MessageRecorder<AppsExternalChanged>();
        Install();
        Install();
        await Task.Delay(1_000);
        // Two installs inside the window bring nothing yet, and later exactly one message rather
        // than two.
        Assert.Empty(changes.Messages);
        await Task.Delay(1_500);
        Assert.Single(changes.Messages);

        await watcher.Stop();
    }

    [Fact]
    public async Task Nothing_comes_while_paused_nor_after_Stop()
    {
        var watcher = new AppWatcher();
        await watcher.Start();

        await watcher.Pause();
        Assert.Equal(0, await ChangesAfter(Install));
        await watcher.Resume();
        Assert.Equal(1, await ChangesAfter(Install));
        await watcher.Stop();
        // Once stopped, an install brings no message, unlike after Resume.
        Assert.Equal(0, await ChangesAfter(Install));
    }
}
