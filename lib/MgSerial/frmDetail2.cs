// The serial window: the lot window for the serial numbers of the lines.
namespace MgSerial
{
    public class frmDetail2 : MgBatch.frmDetail2
    {
        protected override bool Serial { get { return true; } }
    }
}
