/*
 * Sends a ProcessPayload through the messenger; tests read its NotFound and Uninstalled flags
 * after actions.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
using Wintoys.Data.Payloads;

namespace Wintoys.Data.Messages;

public class AppChangeExited(ProcessPayload payload) : ValueChangedMessage<ProcessPayload>(payload);
