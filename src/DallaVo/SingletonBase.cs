/*
 * Gives a class T a lazily created single instance through the static Instance property. The
 * nested factory's static constructor runs on first access and builds T by reflection through its
 * non-public constructor. CLR type initialization makes that happen once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;

namespace DallaVo
{
    public abstract class SingletonBase<T> where T : class
    {
        [SuppressMessage ("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static T Instance { get { return SingletonFactory.Instance; } }

        private class SingletonFactory
        {
            internal static readonly T Instance;

            [SuppressMessage ("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
            static SingletonFactory () { Instance = GetInstance (); }

            [SuppressMessage ("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods",
                MessageId = "System.Type.InvokeMember")]
            private static T GetInstance ()
            {
                var type = typeof(T);
                try {
                    // CreateInstance with NonPublic | Instance calls a non-public parameterless
                    // constructor; a type without one raises MissingMethodException here.
                    return (T) type.InvokeMember (type.Name,
                        BindingFlags.CreateInstance | BindingFlags.NonPublic | BindingFlags.Instance, null, null, null,
                        CultureInfo.InvariantCulture);
                } catch (MissingMethodException e) {
                    // Because this throws inside a static constructor, callers of Instance receive
                    // it wrapped in a TypeInitializationException.
                    throw new TypeLoadException (
                        string.Format (CultureInfo.CurrentCulture,
                            "The type '{0}' must have a private constructor to be used in the Singleton pattern.",
                            type.FullName), e);
                }
            }
        }

        protected SingletonBase () { }
    }
}
