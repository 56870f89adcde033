// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global

namespace calravia.common.ProtocolInterop
{
    public class ProtocolInterop
    {
    }

    /// <summary>
    /// Members start at 1, so an unset CustomChecks field holds 0, which matches no named member.
    /// </summary>
    public enum CustomChecks
    {
        ExtraCheckBeforeUpdateFirmware = 1,
        RecoveryUpdateBeforeUpdateFirmware = 2,
        Extra3UpdateBeforeUpdateFirmware = 3
    }
}
