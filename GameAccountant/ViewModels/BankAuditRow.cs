namespace GameAccountant.ViewModels;

/// <summary>Read-only row for the purse-tracking pane's audit table. Every field is display text.</summary>
public sealed record BankAuditRow(string When, string Purse, string Change, string Balance, string Kind, string By);
