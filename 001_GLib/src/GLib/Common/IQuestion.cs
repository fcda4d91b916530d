/*
 * Returns the full list of question entries.
 */
using System.Collections.Generic;
namespace GLib.Common
{
    public interface IQuestion
    {

        List<QuestionInfo> GetQuestionInfo();

    }

}
