/// <summary>
/// Bundles orbit camera settings: a starting distance, min and max limits for X and Z, rotation and
/// zoom speeds, and whether zooming is allowed. Three constructors set these values; any field left
/// out of the arguments keeps the same default as the field initializers.
/// </summary>
public class OrbitProperties
{
    public float InitialDistance = 50.0f;

    public float MinX = 10.0f;
    public float MaxX = 70.0f;
    public float MinZ = 30.0f;
    public float MaxZ = 50.0f;

    public float RotSpeed = 10.0f;
    public float ZoomSpeed = 20.0f;

    public bool CanZoom = true;

    /// <summary>
    /// Repeats the initializer values, so both paths give 50, 10 to 70, 30 to 50, 10 and 20.
    /// </summary>
    public OrbitProperties()
    {
        InitialDistance = 50.0f;
        MinX = 10.0f;
        MaxX = 70.0f;
        MinZ = 30.0f;
        MaxZ = 50.0f;
        RotSpeed = 10.0f;
        ZoomSpeed = 20.0f;
        CanZoom = true;
    }

    /// <summary>
    /// Rotation and zoom speeds stay at 10 and 20 here; only the eight-argument overload sets them.
    /// No constructor checks that a min is below its max.
    /// </summary>
    public OrbitProperties(float initDistance, float minX, float maxX, float minZ, float maxZ, bool canZoom)
    {
        InitialDistance = initDistance;
        MinX = minX;
        MaxX = maxX;
        MinZ = minZ;
        MaxZ = maxZ;
        RotSpeed = 10.0f;
        ZoomSpeed = 20.0f;
        CanZoom = canZoom;
    }

    public OrbitProperties(float initDistance, float minX, float maxX, float minZ, float maxZ, float rotSpd, float zoomSpd, bool canZoom)
    {
        InitialDistance = initDistance;
        MinX = minX;
        MaxX = maxX;
        MinZ = minZ;
        MaxZ = maxZ;
        RotSpeed = rotSpd;
        ZoomSpeed = zoomSpd;
        CanZoom = canZoom;
    }


}
