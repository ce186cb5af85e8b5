/*
 * Serializable wrapper that holds the UI entries for the exterior upgrade items, set in the
 * Inspector.
 */
using System;

[Serializable]
public class ExteriorUpgradeDetails
{
    public ExteriorUpgradeItemsUI[] exteriorUpgradeItems;
}
