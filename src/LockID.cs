public enum LockID {
	None,
	Treatment,
	Check,
	Ballyo,
	CleaningScanneryo,
	Glassesyo
}
