/// <summary>
/// The fuel a gun of the gas station gives; one value for each gun on the column.
/// </summary>
public enum FuelGunType
{
	PETROL_92,
	PETROL_95,
	DIESEL
}
