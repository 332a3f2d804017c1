// Stand-in for BSE.Windows.Forms: the splitter is the plain Windows Forms splitter.
namespace BSE.Windows.Forms
{
    public class Splitter : System.Windows.Forms.Splitter
    {
    }
}
