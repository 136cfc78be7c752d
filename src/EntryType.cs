/// <summary>
/// Classifies an entry as a comment, key or value, with Comment fixed at zero.
/// </summary>
enum EntryType {
    Comment = 0,
    Key,
    Value
}
