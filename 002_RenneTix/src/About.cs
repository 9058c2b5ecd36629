/*
 * Exposes fixed library information as static read-only string properties: a description with
 * credits, a legal notice, the programmer alias and a release list. No state is held, so each
 * getter returns the same text on every call, in any order.
 */
using System;
using System.Linq;

namespace RenneTix
{
    public class About
    {
        public static string Description
        {
            get
            {
                // Lines are joined with carriage-return/line-feed pairs, and the last line has no
                // trailing break.
                return
                    "This DLL contain my most used functions. I am currently learning to program (always learning)\r\n" +
                    "  Some of the codes were ported from  my visual C++ and Java Libraries. It uses .Net framework 2.0 \r\n" +
                    " Research from: \r\n" +
                    " STFS Package: free60, 360haven, Sample Author's X360 and lots of random websites I came across \r\n" +
                    " Others: from reading lots of books and using Google to research \r\n" +
                    " Special thanks to: Everyone at 360Haven.com, UserOne, UserTwo, UserThree,UserFour - always there to answer any programming questions";
            }
        }

        public static string Legal
        {
            get
            {
                // The second line break is followed by a space, so the third line starts with two
                // spaces when displayed.
                return ("The Programmer does not take credit for the invention of said objects, but merely rewriting them \r\n" +
                        " Cryptographic methods, Any media, such as pictures or audio, belongs to the respected owners\r\n " +
                        " Do not make profit off this Library!");
            }
        }

        public static string Programmer
        {
            get { return "alias: SelmeVo"; }
        }

        public static string Release
        {
            get
            {
                // There is one entry per release, each ending with a line break, so the returned
                // text ends with \r\n.
                return
                    "Version: 1.0.0 Date: 24/08/2011 \r\n" +
                    "Version: 1.1.0 Date: 06/09/2011 \r\n" +
                    "Version: 1.2.0 Date: 07/10/2011 \r\n" +
                    "Version: 1.2.1 Date: 08/10/2011 \r\n" +
                    "Version: 1.3.0 Date: 29/11/2011 \r\n" +
                    "Version: 1.3.2 Date: 12/01/2012 \r\n";
            }
        }
    }
}
