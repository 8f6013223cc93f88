/*
 * Checks a UserRegisterInfo for a non-null record, an authorization count of at least one and
 * three non-empty user codes, adding one exception per failed rule to a public list and returning
 * true only when that list is empty.
 */
using System;
using System.Collections.Generic;
using MinoLix.UserRegister.Entity;

namespace MinoLix.UserRegister.Client
{
    public class UserRegInfoValidator
    {
        /// <summary>
        /// The constructor creates this list and Validate never clears it, so failures from earlier
        /// calls on the same instance keep later results false.
        /// </summary>
        public List<Exception> Exceptions;

        public bool Validate(UserRegisterInfo userRegInfo)
        {
            // A null record returns at once, so the field checks below never dereference it.
            if (userRegInfo == null)
            {
                Exceptions.Add(new ArgumentNullException("用户注册信息不能为空"));
                return false;
            }
            if (userRegInfo.AuthNum < 1)
            {
                Exceptions.Add(new ArgumentException("授权数不能小于1"));
            }
            if (String.IsNullOrEmpty(userRegInfo.UserCodeA))
            {
                Exceptions.Add(new ArgumentException("用户码A不能为空"));
            }
            if (String.IsNullOrEmpty(userRegInfo.UserCodeB))
            {
                Exceptions.Add(new ArgumentException("用户码B不能为空"));
            }
            if (String.IsNullOrEmpty(userRegInfo.UserCodeC))
            {
                Exceptions.Add(new ArgumentException("用户码C不能为空"));
            }
            if (Exceptions.Count > 0)
            {
                return false;
            }
            return true;
        }
        public UserRegInfoValidator()
        {
            Exceptions = new List<Exception>();
        }
    }
}
