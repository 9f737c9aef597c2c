namespace Dalvafen.Ui
{
    // The Ribbon control of the suite
    public class Ribbon : System.Windows.Forms.Control
    {
    }
}
