namespace Meter
{
	// Named values used by core_class

	static class monitor_modes_class
	{
		/// <summary>
		/// globals_class builds its DISPLAY_MODE constants from these values, so renumbering them
		/// changes those constants too.
		/// </summary>
		public const int NORMAL_MODE = 0;
		public const int INTEGRATE_MODE = 1;
		public const int MIN_MODE = 2;
		public const int MAX_MODE = 3;
		public const int PEAK_MODE = 4;
		public const int FLASH_INTEGRATE_MODE = 5;
	}

	// Readout display type (0-current, 1-light level, 2-transmission, 3-optical density)
	static class display_type_class
	{
		public const int CURRENT = 0;
		public const int LIGHT_LEVEL = 1;
		public const int TRANSMISSION = 2;
		public const int OPTIC_DENSITY = 3;
	}

	// 0-Sample Min/Max, 1-Firmware Peak
	static class min_max_mode_class
	{
		public const int MIN_MAX_MODE = 0;
	}

	// 0-Standard (1/s), 1-Flash
	static class integrate_mode_class
	{
		public const int INTEGRATE_MODE_STANDARD = 0;
		public const int INTEGRATE_MODE_FLASH = 1;
	}

	// 0-Active Device, 1-Chart Data
	static class record_mode_class
	{
		public const int SINGLE_DEVICE = 0;
		public const int MULTI_DEVICE = 1;
	}

	static class light_stack_type_class
	{
		public const int LS_NONE = 0;
		public const int LS_WARNING_ERROR_ASC = 1;
		public const int LS_WARNING_ERROR_DESC = 2;
		public const int LS_MAX_TARGET = 3;
	}

	static class chart_type_class
	{
		public const int RTG_GRAPH = 1;
	}

	static class friendly_name_class
	{
		/// <summary>
		/// Aliases globals_class.FRIENDLY_BY_NAME, so it is 1 unless that constant changes.
		/// </summary>
		public const int NAME = globals_class.FRIENDLY_BY_NAME;
	}

	static class transport_type_class
	{
		/// <summary>
		/// Aliases globals_class.USB_INTERFACE, which is 0.
		/// </summary>
		public const int USB = globals_class.USB_INTERFACE;
	}

	static class device_discovery_class
	{
		/// <summary>
		/// Takes DISCOVERY_ALL (0), the "USB All" discovery type, not the first-device-only type.
		/// </summary>
		public const int USB = globals_class.DISCOVERY_ALL;
	}
}
