namespace Wintoys.Data.Models;

/// <summary>
/// One page of the welcome tip; a sentence is shown only when it has text.
/// </summary>
public class WelcomeStepModel
{
    public string SentenceOne { get; init; }
    public bool ShowSentenceOne => !string.IsNullOrEmpty(SentenceOne);
    public string SentenceTwo { get; init; }
    public bool ShowSentenceTwo => !string.IsNullOrEmpty(SentenceTwo);
}
