/*
 * Backs the welcome tip. The constructor builds one WelcomeStepModel for each of the StepCount
 * steps from the keys welcome/step-N/sentence-one and sentence-two. Title reads
 * welcome/step-N/title, where N is WelcomeStepIndex plus one.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Wintoys.Data.Models;
using Wintoys.Strings;

namespace Wintoys.ViewModels;

/// <summary>
/// The welcome tip: open at start, one page a step, titled after the step shown.
/// </summary>
public class WelcomeViewModel : ObservableObject
{
    private const int StepCount = 3;

    private bool isOpen = true;
    private int welcomeStepIndex;

    public WelcomeViewModel()
    {
        WelcomeSteps = [.. Enumerable.Range(1, StepCount).Select(step => new WelcomeStepModel()
        {
            SentenceOne = Translations.Get($"welcome/step-{step}/sentence-one"),
            SentenceTwo = Translations.Get($"welcome/step-{step}/sentence-two")
        })];

        CloseCommand = new RelayCommand(() => IsOpen = false);
    }

    public List<WelcomeStepModel> WelcomeSteps { get; }

    public IRelayCommand CloseCommand { get; }

    public string Title => Translations.Get($"welcome/step-{WelcomeStepIndex + 1}/title");

    public bool IsOpen
    {
        get => isOpen;
        set => SetProperty(ref isOpen, value);
    }

    public int WelcomeStepIndex
    {
        get => welcomeStepIndex;
        set
        {
            // SetProperty gives false for an unchanged index, so Title is announced only on a real
            // change; Title has no field of its own and would otherwise never notify.
            if (SetProperty(ref welcomeStepIndex, value))
                OnPropertyChanged(nameof(Title));
        }
    }
}
