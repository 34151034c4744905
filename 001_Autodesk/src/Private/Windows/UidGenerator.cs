using System;
using System.Collections.ObjectModel;
using Autodesk.Windows;
using System.Collections.Generic;



namespace Autodesk.Private.Windows
{

/// <summary>
/// Used to generate a UID for items in the ribbon.
/// </summary>
[PrivateUseOnly]
public static class UidGenerator
{
    /// <summary>
    /// Ensure items in the collection are uniquely identified.
    /// </summary>
    public static void GenerateUids(Collection<object> objects, string prefixIn)
    {
        // Not recursive, so only the items directly in the collection are checked; uniqueness is
        // not enforced against their children.
        GenerateOrDeleteUids(objects, prefixIn, false, false);
    }

    /// <summary>
    /// delete UIDs in the collection.
    /// </summary>
    public static void DeleteUid(Collection<object> objects)
    {
        GenerateOrDeleteUids(objects, null, false, true);
    }

    /// <summary>
    ///  Generate Uids for the given prefix.
    ///  if recursive then it operates on the collection and it's children.
    /// </summary>
    private static void GenerateOrDeleteUids(Collection<object> objects, string sPrefixIn, bool bRecursive, bool bDelete)
    {
        string sPrefix = (sPrefixIn != null) ? sPrefixIn : "";
        Collection<object> enumValues = null;
        if (bRecursive)
        {
            enumValues = RibbonUtil.EnumerateChildren(objects);
        }
        else
        {
            enumValues = objects;
        }
        Collection<IRibbonContentUid> uidsToChange = new Collection<IRibbonContentUid>();
        // Keys only record which UIDs are taken; comparing without case means "Btn0001" and
        // "btn0001" count as duplicates.
        Dictionary<string,object> found = new Dictionary<string,object>(StringComparer.OrdinalIgnoreCase);//ignore case
        foreach ( object o in enumValues)
        {
            IRibbonContentUid piece = o as IRibbonContentUid;
            if (piece!=null)
            {
                if (bDelete)
                {
                    piece.UID = null;
                } else {
                    string uid = piece.UID;
                    // The first holder of a UID keeps it; later items with the same UID, or with
                    // none, are queued for a new one.
                    if (string.IsNullOrEmpty(uid) || found.ContainsKey(uid)) {
                        uidsToChange.Add(piece);
                    } else if (!string.IsNullOrEmpty(uid)) {
                    found[uid] = null;
                    }
                }
            }
        }
        // Deletion clears every UID in the first pass, so there is nothing to generate.
        if (bDelete)
        {
            return;
        }
        foreach (IRibbonContentUid piece in uidsToChange)
        {
            // The first free number wins, so with prefix "Tab" and "Tab0001" taken the next item
            // gets "Tab0002".
            for (uint seq = 1; seq < uint.MaxValue; ++seq)
            {
                // D4 pads to at least four digits but does not cap them, so 10000 yields
                // "Tab10000".
                string newUid = string.Format(null, "{0}{1:D4}", sPrefix, seq);
                if (!found.ContainsKey(newUid)) {
                    found[newUid] = null;
                    piece.UID = newUid;
                    break;
                }
            }
        }
    }
}
}
