// Ids of the layouts in Resources/layout and of the views they name.

namespace RulerLevelCompass
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int commentbutton = 0x7f050000;
            public const int diagonalSizeView = 0x7f050001;
            public const int ignorebutton = 0x7f050002;
            public const int rulerCalibrationDialogHintTitle = 0x7f050003;
            public const int rulerCalibrationDialogYes = 0x7f050004;
            public const int saveLocationButton = 0x7f050005;
            public const int savedialogtitletv = 0x7f050006;
        }

        public partial class Layout
        {
            public const int compass = 0x7f030000;
            public const int rulercalibrationdialog = 0x7f030001;
            public const int savedialog = 0x7f030002;
        }
    }
}
