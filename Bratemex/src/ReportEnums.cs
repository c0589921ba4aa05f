namespace Bratemex
{
    /// <summary>
    /// Product type of a valve finder row's RegulatorType; PRE is the pressure reducing valve.
    /// </summary>
    public enum enumProductType
    {
        PRE = 101
    }

    /// <summary>
    /// ValveType_ID of ValveTypeNote_L: DM pressure reducing, UV back pressure (overflow) valves.
    /// </summary>
    public enum enumValveType
    {
        DM = 101, UV = 102
    }

    /// <summary>
    /// FLUID_TYPE_ID of ValveTypeNote_L.
    /// </summary>
    public enum enumFluidType
    {
        None = 0, Liquid = 1, Gas = 2, Steam = 3
    }

    /// <summary>
    /// Article groups of the valve finder by regulator type: GroupB (articles from 6400 on) for
    /// pressure reducing valves, GroupA for back pressure regulators.
    /// </summary>
    public enum ValveType
    {
        GroupB = 101, GroupA = 102
    }
}
