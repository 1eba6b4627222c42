/*
 * Serializable property bag for one file: its directory, its size in bytes, and its creation,
 * access and modification times, each kept in both local time and UTC.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise.FileSystem;
[Serializable]
[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class JSFileInfo
{
    public string? Directory { get; set; }

    public long SizeBytes { get; set; }

    public DateTime ModifiedTimeUtc { get; set; }

    public DateTime CreationTime { get; set; }

    public DateTime CreationTimeUtc { get; set; }

    public DateTime AccessedTime { get; set; }

    public DateTime AccessedTimeUtc { get; set; }

    public DateTime ModifiedTime { get; set; }
}
