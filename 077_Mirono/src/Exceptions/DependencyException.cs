/*
 * Exception that passes itself to the Log method of a shared static ExceptionManager from every
 * constructor, so logging happens when it is constructed, before any throw. The int constructor
 * also records an ID; otherwise the ID is 0.
 */
using System;

namespace Mirono.Exceptions {
    public class DependencyException : Exception {
        public DependencyException() {
            exceptionManager.Log(this);
        }

        public DependencyException(int id) {
            this.id = id;
            exceptionManager.Log(this);
        }

        public int ID { get { return this.id; } }
        public Exception InducingException { get { return this.inducingException; } }

        private static ExceptionManager exceptionManager = new ExceptionManager();
        private int id;
        private Exception inducingException;
    }
}
