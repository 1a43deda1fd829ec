/*
 * Expects ActivationKey.Verify to return false for wrong check digits and to throw FormatException
 * for a letter among the digits.
 */
using System;
using Caldavio.ActivationKey;
using Xunit;

namespace Tests
{
    public class ActivationKeyTests
    {
        [Fact]
        public void VerifyRejectsWrongCheckDigitsAndNonDigits()
        {
            Assert.False(ActivationKey.Verify("12345678-0000-000"));
            Assert.Throws<FormatException>(() => ActivationKey.Verify("1234A678-0000-000"));
        }
    }
}
