/*
 * Each GeneralConfiguration creates its own empty FCatEntryList in a private field.
 */
namespace WindowsFormsApplication1
{
    class GeneralConfiguration
    {
        FCatEntryList NewLine = new FCatEntryList();
    }
}
