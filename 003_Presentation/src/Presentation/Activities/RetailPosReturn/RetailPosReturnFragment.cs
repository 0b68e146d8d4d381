using Presentation.Activities.Base;

namespace Presentation.Activities.RetailPosReturn
{
    public class RetailPosReturnFragment : PosFragment
    {
    }
}
