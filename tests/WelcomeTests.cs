/*
 * Checks WelcomeViewModel's step-driven title, its close command and the per-step sentence flags.
 * It also checks which ViewModelLocator properties give one cached instance and which build a new
 * one on each read.
 */
using Wintoys.ViewModels;

namespace Wintoys.Tests;

public class WelcomeTests
{
    [Fact]
    public void The_step_index_sets_the_title_and_Close_closes_the_tip()
    {
        // The locator's cached instance is shared, so this test's changes stay visible to later
        // reads.
        WelcomeViewModel welcome = ViewModelLocator.Welcome;
        var changed = new List<string>();
        welcome.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        welcome.WelcomeStepIndex = 1;
        Assert.Equal("Always up to date", welcome.Title);
        Assert.True(welcome.IsOpen);
        welcome.CloseCommand.Execute(null);

        Assert.False(welcome.IsOpen);
        // The step index raises its own change, then Title, and Close raises IsOpen.
        Assert.Equal(["WelcomeStepIndex", "Title", "IsOpen"], changed);
    }

    [Fact]
    public void A_step_with_one_sentence_hides_the_other()
    {
        var steps = new WelcomeViewModel().WelcomeSteps;

        // The third step shows only its first sentence.
        Assert.Equal([(true, true), (true, true), (true, false)], steps.Select(step => (step.ShowSentenceOne, step.ShowSentenceTwo)));
    }

    [Fact]
    public void Cached_view_models_come_back_the_same_and_fresh_ones_do_not()
    {
        Assert.Same(ViewModelLocator.Welcome, ViewModelLocator.Welcome);
        Assert.Same(ViewModelLocator.Cleanup, ViewModelLocator.Cleanup);
        // Junk and Settings are built afresh on each read, while Welcome and Cleanup are cached.
        Assert.NotSame(ViewModelLocator.Junk, ViewModelLocator.Junk);
        Assert.NotSame(ViewModelLocator.Settings, ViewModelLocator.Settings);
    }
}
