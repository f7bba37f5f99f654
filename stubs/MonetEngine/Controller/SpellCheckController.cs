// Stand-in for MonetEngine.Controller.SpellCheckController: the spell check of the document's
// texts. The prompts it shows at the end of a check and when the check reaches the end of the
// document are the program's windows, given to it through the two interfaces below.
namespace MonetEngine.Controller
{
    public partial class SpellCheckController
    {
        /// <summary>Tells the user the check is complete.</summary>
        public interface ICompleteCheckPromptUI
        {
            void Prompt();
        }

        /// <summary>Asks whether to go on checking from the start of the document; true to go on.</summary>
        public interface IContinueRunCheckPromptUI
        {
            bool Prompt();
        }
    }
}
