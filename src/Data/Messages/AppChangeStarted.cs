/*
 * Sends a ProcessPayload through the messenger as a ValueChangedMessage, shaped like
 * AppChangeExited.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
using Wintoys.Data.Payloads;

namespace Wintoys.Data.Messages;

public class AppChangeStarted(ProcessPayload payload) : ValueChangedMessage<ProcessPayload>(payload);
