/// <summary>
/// Device kinds are numbered implicitly from Rampart (0) to RnDLabe (25), followed by device
/// categories 0–3 and dialog modes 0–1.
/// </summary>
public enum DevicesType
{
	Rampart,
	Cannon,
	Infernd,
	Citadel,
	Warhead,
	Mine,
	DartTower,
	SloMo,
	Decoy,
	ZTrap,
	Sniper,
	FireTrap,
	Scorpion,
	Missiles,
	PsyBeacon,
	HAARP,
	EMPT,
	CommCentre,
	Fan,
	Tank,
    BioWarB,
    BioWarC,
    ZPortal,
    Tectonix,
    Armoury,
    RnDLabe
}

public enum DeviceCategory
{
	Protect = 0,
	Attack = 1,
	Resource = 2,
	Special = 3
}

public enum DeviceDialogMode
{
	ResearchMode = 0,
	UpgradeMode = 1
}
