/*
 * Exposes the textual content of an answer within a response.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Response
{
    public interface IResponseAnswer
    {
        String GetAnswerContent();
    }
}
