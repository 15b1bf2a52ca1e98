/*
 * Three exception types with no parameters; Main's FAX timer throws MyExitException inside its
 * lock to leave early, and catches it without logging.
 */
using System;

namespace Hikari_FAX_Denwa_CTI
{
    // 処理を途中で抜けるための例外
    public class MyExitException : Exception
    {
        public MyExitException()
        {
        }
    }

    public class MyExitException2 : Exception
    {
        public MyExitException2()
        {
        }
    }

    public class MyExitException3 : Exception
    {
        public MyExitException3()
        {
        }
    }
}
