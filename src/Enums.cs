/// <summary>
/// The names are the world scene names; NumberOfItems marks "no world selected".
/// </summary>
public enum WORLDS
{
    Rural,
    Infrastructure,
    Property,
    NumberOfItems
}

/// <summary>
/// The names are the asset bundle names, in WORLDS order, since one is cast to the other.
/// </summary>
public enum AB_WORLDS
{
    ab_rural,
    ab_infrastructure,
    ab_property,
    NumberOfItems
}

/// <summary>
/// The values index the pathway data; NumberOfItems marks "no pathway selected".
/// </summary>
public enum PATHWAYS
{
    Environmental,
    Drone,
    NumberOfItems
}
